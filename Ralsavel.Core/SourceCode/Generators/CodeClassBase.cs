using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Предоставляет функции генерации исходного кода класса или типа.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public abstract class CodeClassBase : CodeAccessObject
	{

		/// <summary>
		/// Коллекция декларируемых интерфейсов.
		/// </summary>
		public List<string> Interfaces { get; private set; }

		/// <summary>
		/// Указывает, наследуется ли класс частично или целиком.
		/// </summary>
		public bool IsPartial { get; private set; }

		/// <summary>
		/// Заголовки объявлений ограничений типа.
		/// </summary>
		public List<string> WhereDeclarations { get; private set; }

		/// <summary>
		/// Null interface or where lists become empty lists, so code generation can use Count
		/// without a null check.
		/// </summary>
		protected CodeClassBase(string name, CodeAccessModifier accessModifier, bool isPartial, IEnumerable<string> interfaces, 
			IEnumerable<string> whereDeclarations, params string[] usingAttributes)
			: base(name, CodeNameType.TemplateName, accessModifier, usingAttributes)
		{
			IsPartial = isPartial;
			Interfaces = interfaces != null ? interfaces.ToList() : new List<string>();
			WhereDeclarations = whereDeclarations != null ? whereDeclarations.ToList() : new List<string>();
		}

		/// <summary>
		/// Приводит набор декларируемых интерфейсов к виду, пригодному для генерации кода.
		/// </summary>
		/// <exception cref="System.ArgumentNullException">interfaces == null.</exception>
		/// <exception cref="System.ArgumentException">Один из входящих интерфейсов содержит недопустимые символы.</exception>
		/// <param name="interfaces">Список имен интерфейсов.</param>
		public static void SetupInterfaces(IList<string> interfaces)
		{

			// Rewrites each entry in place with its checked form; the list must be writable, and
			// an invalid name throws at that entry, leaving the earlier entries already replaced.
			if (interfaces == null)
			{
				throw new ArgumentNullException("interfaces");
			}

			for (int i = 0; i < interfaces.Count; i++)
			{

				string item = GetCheckedIdString(interfaces[i], CodeNameType.TemplateName);
				interfaces[i] = item;

			}

		}

		/// <summary>
		/// Генерирует исходный код из набора декларируемых интерфейсов.
		/// </summary>
		/// <param name="builder">Объект, в котором генерируется код.</param>
		/// <param name="interfaces">Список объявляемых интерфейсов.</param>
		/// <param name="isFirst">В зависимости от значения этого параметра будет ставиться запятая или нет перед первым интерфейсом.</param>
		/// <exception cref="System.ArgumentNullException">Один из параметров (builder, interfaces) равен null.</exception>
		public static void GenerateInterfacesCode(StringBuilder builder, IEnumerable<string> interfaces, bool isFirst = true)
		{

			if (builder == null)
			{
				throw new ArgumentNullException("builder");
			}
			if (interfaces == null)
			{
				throw new ArgumentNullException("interfaces");
			}

			// isFirst is true only when nothing comes before the list; false puts ", " before the
			// first interface as well, after a base class.
			foreach (string item in interfaces)
			{

				if (isFirst)
				{
					isFirst = false;
				}
				else
				{
					builder.Append(", ");
				}

				builder.Append(item);

			}

		}

	}

	/// <summary>
	/// Предоставляет функции генерации исходного кода класса.
	/// </summary>
	public sealed class CodeClass : CodeClassBase, ICodeBlockContainer, IConstDirectivesExtractor
	{

		/// <summary>
		/// Наследуемый класс родитель.
		/// </summary>
		public string BaseClass { get; private set; }

		/// <summary>
		/// Тип объявляемого класса (обычный или структура).
		/// </summary>
		public CodeClassAttribute ClassAttribute { get; private set; }

		/// <summary>
		/// Коллекция объявляемых классов и структур.
		/// </summary>
		public CodeClassCollection Objects { get; private set; }

		/// <summary>
		/// Блок кода класса.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Коллекция уникальных константных директив.
		/// </summary>
		public Ralsavel.ObjectModel.ObjectCollection<string> ConstDirectives { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.Generators.CodeClass"/>.
		/// </summary>
		/// <param name="name">Имя класса.</param>
		/// <param name="accessModifier">Модификатор доступа к классу.</param>
		/// <param name="classAttribute">Атрибуты класса (структура или обычный класс).</param>
		/// <param name="isPartial">Указывает, нужно ли объявлять данный класс частично / полностью или целиком.</param>
		/// <param name="baseClass">Объявляемый родительский класс (при наследовании).</param>
		/// <param name="interfaces">Объявляемые интерфейсы.</param>
		/// <param name="whereDeclarations">Объявления ограничений параметров типа.</param>
		/// <param name="objects">Коллекция объектов класса (других типов или классов).</param>
		/// <param name="codeBlock">Тело класса.</param>
		/// <param name="constDirectives">Константные директивы класса.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые преодествуют имени класса.</param>
		public CodeClass(string name, CodeAccessModifier accessModifier = CodeAccessModifier.Default, 
			CodeClassAttribute classAttribute = CodeClassAttribute.Normal, bool isPartial = false, 
			string baseClass = null, IEnumerable<string> interfaces = null, IEnumerable<string> whereDeclarations = null, 
			IEnumerable<CodeObject> objects = null, CodeBlock codeBlock = null, 
			IEnumerable<string> constDirectives = null, params string[] usingAttributes)
			: base(name, accessModifier, isPartial, interfaces, whereDeclarations, usingAttributes)
		{
			
			// Null or empty means no base class and is stored as an empty string, so later checks
			// only test Length.
			BaseClass = !string.IsNullOrEmpty(baseClass) ? GetCheckedIdString(baseClass, CodeNameType.TemplateName) : string.Empty;
			ClassAttribute = classAttribute;
			// Structs cannot inherit a class; interfaces are still allowed for them.
			if (ClassAttribute == CodeClassAttribute.Struct && BaseClass.Length > 0)
			{
				throw new ArgumentException("Структура не должна наследоваться от других классов.", "baseClass");
			}
			{
				bool useAccessor = false;
				bool clearPreviousValues = true;
				// A unique collection, so a directive collected twice by ExtractConstDirectives
				// appears only once.
				ConstDirectives = new Ralsavel.ObjectModel.UniqueObjectCollection<string>(constDirectives, useAccessor, clearPreviousValues);
			}
			Objects = new CodeClassCollection(objects);
			// Objects is linked back to this class as the owner of its nested items.
			Objects.LinkedObject = this;
			// With no block given, an empty C# block is used, so CodeBlock is never null.
			CodeBlock = codeBlock ?? new CodeCSharpBlock(string.Empty);

		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.Generators.CodeClass"/>.
		/// </summary>
		/// <param name="name">Имя класса.</param>
		/// <param name="accessModifier">Модификатор доступа к классу.</param>
		/// <param name="classAttribute">Атрибуты класса (структура или обычный класс).</param>
		/// <param name="isPartial">Указывает, нужно ли объявлять данный класс частично / полностью или целиком.</param>
		/// <param name="baseClass">Объявляемый родительский класс (при наследовании).</param>
		/// <param name="interfaces">Объявляемые интерфейсы.</param>
		/// <param name="objects">Коллекция объектов класса (других типов или классов).</param>
		/// <param name="codeBlock">Тело класса.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые преодествуют имени класса.</param>
		public CodeClass(string name, CodeAccessModifier accessModifier, CodeClassAttribute classAttribute, bool isPartial,
			string baseClass, IEnumerable<string> interfaces, string whereDeclaration, IEnumerable<CodeObject> objects = null,
			CodeBlock codeBlock = null, IEnumerable<string> constDirectives = null, params string[] usingAttributes)
			: this(name, accessModifier, classAttribute, isPartial, baseClass, interfaces, 
			GetArrayFromItem(whereDeclaration), objects, codeBlock, constDirectives, usingAttributes)
		{
		}

		protected override void generateCode(StringBuilder builder)
		{

			// Interfaces are normalized on every generation, which rewrites the list held in
			// Interfaces; an invalid name throws here and not in the constructor.
			SetupInterfaces(Interfaces);

			GenerateUsingAttributes(builder);

			CodeItem.GenerateAttributeCode(builder, ClassAttribute);
			CodeItem.GenerateAccessCode(builder, AccessModifier);
			CodeItem.GeneratePartialCode(builder, IsPartial);

			switch (ClassAttribute)
			{
				case CodeClassAttribute.Struct:
					builder.Append(" struct");
					break;
				default:
					builder.Append(" class");
					break;
			}
			CodeItem.GenerateNameCode(builder, Name, null);

			bool hasBaseClass = BaseClass.Length > 0;
			bool hasInterfaces = Interfaces.Count > 0;
			bool hasWheres = WhereDeclarations.Count > 0;

			// For example base "B", interface "I" and one where clause give " : B, I" followed by
			// the where output; with only where clauses, no " :" is written.
			if (hasBaseClass || hasInterfaces || hasWheres)
			{

				if (hasBaseClass || hasInterfaces)
				{
					builder.Append(" : ");
					bool isFirst = true;
					if (hasBaseClass)
					{
						builder.Append(BaseClass);
						isFirst = false;
					}
					// With a base class, isFirst is false, so the first interface gets ", " after
					// the base name.
					GenerateInterfacesCode(builder, Interfaces, isFirst);
				}

				CodeItem.GenerateWhereDeclarationsCode(builder, WhereDeclarations);

			}
			
			builder.AppendLine();
			builder.AppendLine("{");

			foreach (var item in ConstDirectives)
			{
				// Each directive is placed after "public const" as a whole, so it must contain
				// type, name and value, for example "int X = 1" giving "public const int X = 1;".
				builder.AppendLine(string.Format("public const {0};", item));
			}
			// The blank line separates constants from the body and is written only when there are
			// constants.
			if (ConstDirectives.Count > 0)
			{
				builder.AppendLine();
			}
			CodeItem.GenerateBlockCode(builder, CodeBlock, false);
			Objects.GenerateCode(builder);

			builder.AppendLine("}");

		}

		/// <summary>
		/// Order: own block, then nested objects, then blocks from the base class.
		/// </summary>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.Add(CodeBlock);
			Objects.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}

		public void ExtractConstDirectives()
		{

			// Collects blocks from this class and from nested objects; only successful extractions
			// add to ConstDirectives.
			CodeBlock[] codeBlocks = GetCodeBlocks(true);

			foreach (CodeBlock codeBlock in codeBlocks)
			{
				
				var result = codeBlock.ExtractConstDirectives();
				if (result.Success)
				{
					ConstDirectives.AddRange(result.Values);
				}
				
			}

		}

	}

}
