using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Генератор кода индексатора.
	/// </summary>
	public sealed class CodeIndexer : CodeDelegateBase
	{
		// Properties
    /// <summary>
    /// Возвращает get блок.
    /// </summary>
    public CodePropertyBlock GetBlock { get; private set; }

    /// <summary>
    /// Возвращает set блок.
    /// </summary>
    public CodePropertyBlock SetBlock { get; private set; }

    /// <summary>
    /// Возвращает метод генерируемого индексатора.
    /// </summary>
    public CodeMethodAttribute MethodAttribute { get; private set; }

    
    // Constructors		
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeIndexer"/> с указанными значениями.
		/// </summary>
    /// <param name="objectType">Возвращаемый тип объекта.</param>
    /// <param name="accessModifier">Одно из значений перечисления <see cref="CodeAccessModifier"/>, указывающее модификатор доступа участника.</param>
    /// <param name="methodAttribute">Одно из значений перечисления <see cref="CodeMethodAttribute"/>, указывающее метод генерируемого метода.</param>
    /// <param name="arguments">Коллекция аргументов или NULL.</param>
    /// <param name="getBlock">Блок кода метода <c>get</c>.</param>
    /// <param name="setBlock">Блок кода метода <c>set</c>.</param>
    /// <param name="usingAttributes">Коллекция определений, включаемых в список атрибутов разрабатываемого члена.</param>
		public CodeIndexer(CodeObjectType objectType, CodeAccessModifier accessModifier = CodeAccessModifier.Default, CodeMethodAttribute methodAttribute = CodeMethodAttribute.Normal, CodeArgumentCollection arguments = null, CodePropertyBlock getBlock = null, CodePropertyBlock setBlock = null, params string[] usingAttributes)
      : base(IndexerName, CodeNameType.Default, objectType, accessModifier, CodeArgumentCollectionAttribute.AllowDefaultAttributesOnly, arguments, null, usingAttributes)
		{
      // Rejects a void return type before the blocks are examined.
      CheckIndexerType(objectType);
			MethodAttribute = methodAttribute;
      // Missing blocks are replaced by empty blocks, so GetBlock and SetBlock are never null
      // below; only their CodeBlock may be null.
      GetBlock = getBlock ?? new CodePropertyBlock(null);
      SetBlock = setBlock ?? new CodePropertyBlock(null);

      // An abstract indexer must leave at least one accessor without a body; a non-abstract one
      // needs at least one body.
      if (MethodAttribute == CodeMethodAttribute.Abstract)
      {
        if (GetBlock.CodeBlock != null && SetBlock.CodeBlock != null)
        {
          throw new ArgumentException("Хотя бы один из блоков CodeIndexer.GetBlock и CodeIndexer.SetBlock должен быть пустым для абстрактного индексатора.");
        }
      }
      else
      {
        if (GetBlock.CodeBlock == null && SetBlock.CodeBlock == null)
        {
          throw new ArgumentException("Хотя бы один из блоков CodeIndexer.GetBlock и CodeIndexer.SetBlock не должен быть пустым для неабстрактного индексатора.");
        }
      }
		}


    // Generation
    /// <summary>
    /// Выполняет генерацию кода текущего элемента.
    /// </summary>
    /// <param name="builder"><see cref="StringBuilder"/>, выполняющий построение сгенерированного кода.</param>
    /// <exception cref="RalsavelCoreException">В текущем экземпляре отсутствуют аргументы индексатора.</exception>
    protected override void generateCode(StringBuilder builder)
    {
      // Zero arguments is only detected at generation time, because the constructor allows an
      // empty or null collection.
      if (Arguments.Count == 0) throw new RalsavelCoreException("IndexerHasNoArguments", String.Format("Индексатор \"{0}\" должен иметь хотя бы один аргумент.", Name));
      GenerateUsingAttributes(builder);
			CodeItem.GenerateAttributeCode(builder, MethodAttribute);
      GenerateDelegateCode(builder, false, null, '[', ']');
			builder.AppendLine();
      builder.AppendLine("{");

      // In an abstract indexer both accessors are emitted even when their bodies are null;
      // otherwise only accessors with a body appear.
      bool isAbstractScope = MethodAttribute == CodeMethodAttribute.Abstract;
      if (GetBlock.CodeBlock != null || isAbstractScope) CodePropertyBlock.GeneratePropertyBlockCode(builder, GetBlock, true);
			if (SetBlock.CodeBlock != null || isAbstractScope) CodePropertyBlock.GeneratePropertyBlockCode(builder, SetBlock, false);

      builder.AppendLine("}");
    }


		/// <summary>
		/// Получает коллекцию блоков кода текущего экземпляра.
		/// </summary>
		/// <param name="blocks">Коллекция для добавления новых блоков кода.</param>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// Get blocks come first, then set blocks, then the indexer's own blocks.
			GetBlock.GetCodeBlocks(blocks);
			SetBlock.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}
	}
}
