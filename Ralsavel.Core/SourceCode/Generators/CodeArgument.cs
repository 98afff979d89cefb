using System.Text;

using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Аргумент метода, который будет сгенерирован в коде.
	/// </summary>
	public sealed class CodeArgument : CodeTypeObject
	{
		/// <summary>
		/// Определяет значение по умолчанию для параметра опционального метода.
		/// </summary>
		public string DefaultValue { get; private set; }

		/// <summary>
		/// Указывает тип атрибута аргумента.
		/// </summary>
		public CodeArgumentAttribute ArgumentAttribute { get; private set; }

		/// <summary>
		/// Определённое значение, показывающее, что для текущего аргумента определено значение по умолчанию.
		/// </summary>
		public bool HasValue
		{
			get
			{
				// Only a null DefaultValue means "no default". An empty string counts as a value,
				// so " = " would then be emitted with nothing after it.
				return DefaultValue != null;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeObject"/> указанным именем, определяющим в дальнейшем объект, имя при обращении и типом данных, к которому был приведён объект, включающее также значение по умолчанию для параметра, а также указывающее на необходимость задания специальных атрибутов вместе с данным полем или свойством в пользовательском коде.
		/// </summary>
		/// <param name="name">Имя, определяющее создаваемый или задаваемый объект.</param>
		/// <param name="objectType">Тип данных, к которому приводится создаваемый объект. Способ обработки данного параметра зависит от производного класса.</param>
		/// <param name="defaultValue">Определяет значение по умолчанию для параметра опционального метода. Значение <see langword="null"/> указывает на необходимость не задавать значение по умолчанию.</param>
		/// <param name="usingAttributes">Совокупность атрибутов класса, которые указывают на необходимость задания вместе с конструктором или сеттером свойства.</param>
		/// <exception cref="RalsavelModelException"><paramref name="objectType"/> имеет значение <see langword="null"/>. Или <paramref name="name">имя</paramref> содержит недопустимые символы идентификатора на языке C#, или является зарезервированным словом языка C# — не являясь при этом путём доступа. Или хотя бы один пользовательский атрибут имеет значение <see langword="null"/>.</exception>
		public CodeArgument(string name, CodeObjectType objectType, string defaultValue = null, params string[] usingAttributes)
			: base(name, CodeNameType.Default, objectType, usingAttributes)
		{
			// This overload always leaves the attribute as Default, so an optional parameter can
			// never be ref or out through this constructor.
			DefaultValue = defaultValue;
			ArgumentAttribute = CodeArgumentAttribute.Default;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeObject"/> указанным именем, определяющим в дальнейшем объект, имя при обращении и типом данных, к которому был приведён объект, а также указанием атрибута, с которым указан текущий аргумент, и совокупностью атрибутов в пользовательском коде, которые необходимо задать вместе с текущим объектом.
		/// </summary>
		/// <param name="name">Имя, определяющее создаваемый или задаваемый объект.</param>
		/// <param name="objectType">Тип данных, к которому приводится создаваемый объект. Способ обработки данного параметра зависит от производного класса.</param>
		/// <param name="argumentAttribute">При значении, отличном от <see cref="CodeArgumentAttribute.Default"/>, здесь указывается тип данного аргумента <c>Out</c> или <c>Ref</c>.</param>
		/// <param name="usingAttributes">Совокупность атрибутов в пользовательском коде, которые необходимо задать вместе с текущим объектом.</param>
		/// <exception cref="RalsavelModelException"><paramref name="objectType"/> имеет значение <see langword="null"/>. Или <paramref name="name">имя</paramref> содержит недопустимые символы идентификатора на языке C#, или является зарезервированным словом языка C# — не являясь при этом путём доступа. Или хотя бы один пользовательский атрибут имеет значение <see langword="null"/>.</exception>
		public CodeArgument(string name, CodeObjectType objectType, CodeArgumentAttribute argumentAttribute, params string[] usingAttributes)
			: base(name, CodeNameType.Default, objectType, usingAttributes)
		{
			// The ref/out overload forces DefaultValue to null, so HasValue is always false for it
			// and no " = value" is generated next to an out or ref modifier.
			DefaultValue = null;
			ArgumentAttribute = argumentAttribute;
		}

		/// <summary>
		/// Вызывает этот метод для генерации кода, соответствующего текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// При переопределении в производном классе, генерирует код, соответствующий текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// </summary>
		/// <param name="builder">Экземпляр класса <see cref="StringBuilder"/>, используемый для сбора вывода, генерируемого при вызове метода <see cref="ICodeGeneratable.GenerateCode(StringBuilder)"/>.</param>
		/// <exception cref="RalsavelModelException">Вызов <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> расценивается как частный случай <see cref="CodeGeneratableOperations.NonrecurringCodeGeneration">неповторяющейся операции</see>. Поэтому, если между вызовами <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> и <see cref="FlushCodeGeneration"/> у данного объекта <see cref="CodeItem"/> был вызван метод <see cref="CreateClone"/>, и параметр <see lang="out"/>&#160;<paramref name="generationType"/> вернул значение <see cref="CodeGenerationType.Nonrecurring"/>, класс <see cref="CodeItem"/>, его производный тип или тип, реализующий интерфейс <see cref="ICodeGeneratable"/>, выбрасывает исключение <see cref="RalsavelModelException"/>.</exception>
		protected override void generateCode(StringBuilder builder)
		{
			// Order matters for valid C#: custom attributes first, then the ref/out modifier, then
			// the type, then the name, then the optional default value.
			GenerateUsingAttributes(builder);

			// The modifier is written whatever its value. What the Default value produces is
			// decided inside GenerateAttributeCode.
			GenerateAttributeCode(builder, ArgumentAttribute);

			ObjectType.GenerateCode(builder);

			GenerateNameCode(builder, Name);

			// Генерация значения
			if (HasValue)
			{
				// DefaultValue is appended verbatim, without quoting or escaping. A string default
				// must therefore already contain its own quotes, for example "\"abc\"".
				builder.Append(" = ");
				builder.Append(DefaultValue);
			}
		}
	}
}
