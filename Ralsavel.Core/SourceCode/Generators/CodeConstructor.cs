using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Представляет объект <see cref="CodeAccessObject"/>, использующихся в качестве конструкторов в объявлениях
	/// <see cref="CodeClass"/>.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Namespace")]
	public sealed class CodeConstructor : CodeAccessObject, ICodeBlockContainer, IHasLinkedObject
	{
		#region Свойства.

		/// <summary>
		/// Определяет блок кода, который следует добавить в класс.
		/// </summary>
		/// <value>Блок кода, который следует добавить в класс.</value>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Определяет параметры, которые необходимо передать в конструктор.
		/// </summary>
		/// <value>Параметры, которые необходимо передать в конструктор.</value>
		public CodeArgumentCollection Arguments { get; private set; }

		/// <summary>
		/// Определяет конструктор, который следует вызвать перед вызовом данного конструктора.
		/// </summary>
		/// <value>Конструктор, который следует вызвать перед вызовом данного конструктора.</value>
		public string ConstructorCall { get; private set; }

		/// <summary>
		/// Определяет класс, который содержит текущий конструктор.
		/// </summary>
		/// <value>Класс, который содержит текущий конструктор.</value>
		public CodeClass LinkedClass { get; set; }

		#endregion

		#region Constants.

		/// <summary>
		/// Определяет имя конструктора.
		/// </summary>
		public const string ConstructorName = "ctor";

		#endregion

		#region Контрукторы.

		/// <summary>
		/// Создает экземпляр <see cref="CodeConstructor"/> для генерации кода в <see cref="CodeClass"/>.
		/// </summary>
		/// <param name="accessModifier">Init. <see cref="CodeAccessObject.AccessModifier"/>.</param>
		/// <param name="arguments">Init. <see cref="Arguments"/>.</param>
		/// <param name="constructorCall">Init. <see cref="ConstructorCall"/>.</param>
		/// <param name="codeBlock">Init. <see cref="CodeBlock"/>.</param>
		/// <param name="usingAttributes">Init. <see cref="CodeObject.UsingAttributes"/>.</param>
		/// <remarks>Этот конструктор можно использовать, например, для вывода кода конструктора из файла.
		/// См. также Examples/SourceCode/DomGenerators/CodeMergeExample/Main.cs в SDK.</remarks>
		public CodeConstructor(
			CodeAccessModifier accessModifier = CodeAccessModifier.Default,
			CodeArgumentCollection arguments = null,
			string constructorCall = null,
			CodeBlock codeBlock = null,
			params string[] usingAttributes
		)
			: base(ConstructorName, CodeNameType.Default, accessModifier, usingAttributes)
		{
			// Both branches build a fresh collection, so the caller's collection is never stored
			// here directly.
			Arguments = (arguments != null)
				? new CodeArgumentCollection(arguments, CodeArgumentCollectionAttribute.Default)
				: new CodeArgumentCollection(CodeArgumentCollectionAttribute.Default);
			// Normalized to empty so generateCode can test the length without a null check.
			ConstructorCall = (constructorCall ?? String.Empty);
			// Normalized so generateCode and getCodeBlocks always have a block to use.
			CodeBlock = (codeBlock ?? new CodeCSharpBlock(String.Empty));
		}

		#endregion

		#region Методы.

		/// <summary>
		/// В производном классе, выполняет создание кода на основе данных, хранимых в текущем объекте.
		/// </summary>
		/// <param name="builder">Строитель, в который необходимо добавить код.</param>
		/// <exception cref="RalsavelCoreException">При выполнении операции возникла ошибка.
		/// См. внутреннее исключение для детальной информации.</exception>
		/// <exception cref="InvalidCSharpSubsetException">Выявлен неподдерживаемый подмножеством C# параметр.</exception>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void generateCode(StringBuilder builder)
		{
			// The constructor name comes from the class that owns it, so code cannot be generated
			// until LinkedClass is set.
			if (LinkedClass == null)
			{
				throw new RalsavelCoreException("ConstructorCannotGenerateCode");
			}

			// Overwrites the "ctor" placeholder on every call, so the generated name always
			// follows the current class name without its template part.
			Name = LinkedClass.GetNameWithoutTemplate();

			GenerateUsingAttributes(builder);

			GenerateAccessCode(builder, AccessModifier);

			GenerateNameCode(builder, Name);
			builder.Append('(');
			Arguments.GenerateCode(builder);
			builder.AppendLine(")");

			// An empty ConstructorCall leaves out the ": base(...)" line completely.
			if (ConstructorCall.Length > 0)
			{
				builder.Append(": ");
				builder.Append(ConstructorCall);
				builder.AppendLine();
			}

			GenerateBlockCode(builder, CodeBlock, true);
		}

		/// <summary>
		/// В производном классе, определяет блоки кода в объекте класса.
		/// </summary>
		/// <param name="blocks">Блоки хранятся в коллекции.</param>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// The constructor's own block is added first, then the argument blocks, then the
			// base-class blocks.
			blocks.Add(CodeBlock);
			Arguments.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}

		#endregion

		#region Реализация IHasLinkedObject.

		/// <summary>
		/// The cast throws InvalidCastException for any value other than CodeClass or null.
		/// </summary>
		object IHasLinkedObject.LinkedObject { get { return LinkedClass; } set { LinkedClass = (CodeClass)value; } }

		#endregion
	}
}
