using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Финализатор, или деструктор класса, в котором он объявлен. Вызывается когда данным классом больше не будут пользоваться — приложение завершает работу или сборщик мусора освобождает память для последующего использвания.
	/// </summary>
	/// <seealso cref="CodeClass.Finalizer"/>
	public sealed class CodeFinalizer : CodeObject, ICodeBlockContainer, IHasLinkedObject
	{
		/// <summary>
		/// Имя финализатора, используемое до того, как при генерации кода оно будет заменено именем связанного класса <see cref="LinkedClass"/>.
		/// </summary>
		public const string FinalizerName = "fin";

		/// <summary>
		/// Задаёт блок кода, заносимый в конец финализатора.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Класс, в котором создаётся финализатор.
		/// </summary>
		public CodeClass LinkedClass { get; set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeFinalizer"/>, используя указанный код блока и совокупность атрибутов класса, которые указывают на необходимость задания вместе с финализатором.
		/// </summary>
		/// <param name="codeBlock">Код, который будет выполнен при вызове данного финализатора. Если его параметр имеет значение <see langword="null"/>, данное свойство получит значение содержимого объекта <see cref="CodeCSharpBlock"/>, у которого свойство <see cref="CodeItem.Name">Name</see> равно <see cref="string.Empty"/>, а свойство <see cref="CodeBlock.Body">Body</see> имеет значение <see langword="null"/>.</param>
		/// <param name="usingAttributes">Совокупность атрибутов класса, которые указывают на необходимость задания вместе с финализатором.</param>
		/// <exception cref="RalsavelModelException">Хотя бы один пользовательский атрибут имеет значение <see langword="null"/>.</exception>
		public CodeFinalizer(CodeBlock codeBlock = null, params string[] usingAttributes)
			: base(FinalizerName, CodeNameType.Default, usingAttributes)
		{
			// A missing block is replaced by an empty C# block, so CodeBlock is never null and
			// generation always produces a body, even an empty "{ }".
			CodeBlock = codeBlock ?? new CodeCSharpBlock(string.Empty);
		}

		/// <summary>
		/// Вызывает этот метод для генерации кода, соответствующего текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// При переопределении в производном классе, генерирует код, соответствующий текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// </summary>
		/// <param name="builder">Экземпляр класса <see cref="StringBuilder"/>, используемый для сбора вывода, генерируемого при вызове метода <see cref="ICodeGeneratable.GenerateCode(StringBuilder)"/>.</param>
		/// <exception cref="RalsavelModelException">Не задано значение свойства <see cref="LinkedClass">LinkedClass</see>.&#160;Вызов <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> расценивается как частный случай <see cref="CodeGeneratableOperations.NonrecurringCodeGeneration">неповторяющейся операции</see>. Поэтому, если между вызовами <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> и <see cref="FlushCodeGeneration"/> у данного объекта <see cref="CodeItem"/> был вызван метод <see cref="CreateClone"/>, и параметр <see lang="out"/>&#160;<paramref name="generationType"/> вернул значение <see cref="CodeGenerationType.Nonrecurring"/>, класс <see cref="CodeItem"/>, его производный тип или тип, реализующий интерфейс <see cref="ICodeGeneratable"/>, выбрасывает исключение <see cref="RalsavelModelException"/>.</exception>
		protected override void generateCode(StringBuilder builder)
		{
			// The finalizer's name can only be taken from its class, so without a link there is
			// nothing valid to emit.
			if (LinkedClass == null)
				throw new RalsavelCoreException("FinalizerCannotGenerateCode");

			// Указание имени перед генерацией - объясняется возможностью иного имени у класса после указания CodeClass в качестве родительского объекта
			Name = LinkedClass.GetNameWithoutTemplate();

			// The name is refreshed on every generation, so a class renamed after linking still
			// gets a matching "~ClassName()". Template parameters are stripped because a finalizer
			// declaration cannot carry them.
			GenerateUsingAttributes(builder);
			// The tilde comes before the name. GenerateNameCode is expected to supply nothing that
			// separates "~" from the identifier.
			builder.Append(" ~");
			GenerateNameCode(builder, Name);
			builder.AppendLine("()");
			GenerateBlockCode(builder, CodeBlock, true);
		}

		/// <summary>
		/// Вызывает этот метод для получения блоков кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода. При переопределении в производном классе, получает блоки кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода.
		/// </summary>
		/// <param name="blocks">Объект <see cref="List{T}"/>, в который добавляются блоки объекта <see cref="CodeBlock"/>.</param>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// CodeBlock is never null for a finalizer because of the constructor fallback, so
			// unlike CodePropertyBlock this adds no null entry.
			blocks.Add(CodeBlock);
			base.getCodeBlocks(blocks);
		}

		#region IHasLinkedObject Members

		object IHasLinkedObject.LinkedObject
		{
			get
			{
				return LinkedClass;
			}
			set
			{
				// A direct cast is used, so assigning an object that is not a CodeClass through
				// the interface throws InvalidCastException instead of silently storing null.
				LinkedClass = (CodeClass)value;
			}
		}

		#endregion
	}
}
