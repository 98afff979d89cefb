using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode.Generators
{
  /// <summary>
  /// Генератор кода элементов исходного кода.
  /// </summary>
  public sealed class CodeGenerator : CodeItem, IConstDirectivesExtractor
  {
    // Properties
    /// <summary>
    /// Возвращает список пространств имен генератора кода.
    /// </summary>
    public CodeObjectCollection<CodeNamespace> Namespaces { get; private set; }

    /// <summary>
    /// Возвращает список используемых пространств имен генератора кода.
    /// </summary>
    public ObjectCollection<string> UsingNamespaces { get; private set; }

    /// <summary>
    /// Возвращает список атрибутов сборки.
    /// </summary>
    public List<string> AssemblyAttributes { get; private set; }


    // Constructors      
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeGenerator"/> с указанными значениями.
		/// </summary>
    /// <param name="namespaces">Коллекция определений пространств имен.</param>
    /// <param name="usingNamespaces">Коллекция определений используемых пространств имен.</param>
    /// <param name="assemblyAttributes">Коллекция определений атрибутов сборки.</param>
		public CodeGenerator(IEnumerable<CodeNamespace> namespaces = null, IEnumerable<string> usingNamespaces = null, IEnumerable<string> assemblyAttributes = null)
		{
      // Namespaces are separated by line feeds in the output; a null input gives an empty
      // collection.
      Namespaces = new CodeObjectCollection<CodeNamespace>(CodeObjectCollectionGenerationType.LineFeed, namespaces);

      // The using list rejects duplicates but allows nulls, so adding the same namespace from
      // several blocks keeps one entry.
      bool allowDuplicates = false;
      bool allowNulls = true;
      UsingNamespaces = new UniqueObjectCollection<string>(usingNamespaces, allowDuplicates, allowNulls);

      AssemblyAttributes = assemblyAttributes != null ? assemblyAttributes.ToList() : new List<string>();
		}


    // Others
    /// <summary>
    /// Заполняет свойство <see cref="CodeGenerator.UsingNamespaces"/> объявлениями <c>using</c> из сгенерированных блоков кода.
    /// </summary>
    /// <param name="extractFromSources">Значение <see cref="Boolean"/>, указывающее, следует ли пытаться обрабатывать исходный код каждого отдельного блока.</param>
    public void ExtractUsingNamespaces(bool extractFromSources = false)
    {      
      // Usings are moved out of each block into the file-level list and then cleared in the block,
      // so a second call adds nothing new from the same blocks.
      CodeBlock[] blocks = this.GetCodeBlocks(false);
      foreach (CodeBlock item in blocks)
      {
        // Optionally parses each block's source first so that inline using directives also reach
        // UsingNamespaces.
        if (extractFromSources) item.ExtractUsingDirectives();
        UsingNamespaces.AddRange(item.UsingNamespaces);
        item.UsingNamespaces.Clear();
      }
    }


    // Generation
    /// <summary>
    /// Выполняет генерацию кода текущего элемента.
    /// </summary>
    /// <param name="builder"><see cref="StringBuilder"/>, выполняющий построение сгенерированного кода.</param>
    protected override void generateCode(StringBuilder builder)
    {
      // Order of output: usings, a blank line, assembly attributes, a blank line, then the
      // namespaces; each blank line appears only if its section is non-empty.
      foreach (string item in UsingNamespaces) builder.AppendLine(String.Format("using {0};", item));
      if (UsingNamespaces.Count > 0) builder.AppendLine();
      foreach (string item in AssemblyAttributes) builder.AppendLine(String.Format("[assembly:{0}]", item));
      if (AssemblyAttributes.Count > 0) builder.AppendLine();
      Namespaces.GenerateCode(builder);
    }


    /// <summary>
    /// Получает коллекцию блоков кода текущего экземпляра.
    /// </summary>
    /// <param name="blocks">Коллекция для добавления новых блоков кода.</param>
    protected override void getCodeBlocks(List<CodeBlock> blocks)
    {
      // Namespace blocks are collected before the generator's own blocks.
      Namespaces.GetCodeBlocks(blocks);
      base.getCodeBlocks(blocks);
    }


    // IConstDirectivesExtractor
    /// <summary>
    /// Извлекает препроцессорные конструкции из генерируемого кода.
    /// </summary>
    public void ExtractConstDirectives()
    {
      Namespaces.ExtractConstDirectives();
    }
  }
}
