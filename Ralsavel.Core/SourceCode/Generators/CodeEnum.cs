using System;
using System.Text;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Перечисление, представляющее перечисляемый тип. Обязательно должен быть задан по крайней мере один объект <see cref="CodeEnumItem"/> с помощью свойства <see cref="Values"/>.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public sealed class CodeEnum : CodeAccessObject
	{
		/// <summary>
		/// Перечень значений указанного перечисления <see cref="CodeEnum"/>.
		/// </summary>
		public CodeEnumItemCollection Values { get; private set; }

		/// <summary>
		/// Задаёт наименование базового объекта. Он должен быть одним из: <c>SByte</c>, <c>Byte</c>, <c>Int16</c>, <c>UInt16</c>, <c>Int32</c>, <c>UInt32</c>, <c>Int64</c> или <c>UInt64</c>. По умолчанию базовый объект типа <c>Int32</c>.
		/// </summary>
		public string BaseType { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeObject"/> указанным именем, определяющим в дальнейшем объект, имя при обращении и типом данных, к которому был приведён объект, а также указанием модификатора доступа, с которым создан текущий объект, и совокупностью атрибутов в пользовательском коде, которые необходимо задать вместе с текущим объектом.
		/// </summary>
		/// <param name="name">Имя, определяющее создаваемый или задаваемый объект.</param>
		/// <param name="accessModifier">Модификатор доступа, который применяется при создании объекта <see cref="CodeObject"/>, независимо от <paramref name="usingAttributes">атрибутов, используемых в дальнейшем с объектом</paramref>.</param>
		/// <param name="baseType">Задаёт наименование базового объекта. Он должен быть одним из: <c>SByte</c>, <c>Byte</c>, <c>Int16</c>, <c>UInt16</c>, <c>Int32</c>, <c>UInt32</c>, <c>Int64</c> или <c>UInt64</c>. По умолчанию базовый объект типа <c>Int32</c>.</param>
		/// <param name="values">Инициализирует <see cref="Values"/> указанной совокупностью производных от <see cref="CodeEnumItem"/> объектов и присваивает им значение текущего перечисления.</param>
		/// <param name="usingAttributes">Совокупность атрибутов в пользовательском коде, которые необходимо задать вместе с текущим объектом.</param>
		/// <exception cref="RalsavelModelException"><paramref name="name">Имя</paramref> содержит недопустимые символы идентификатора на языке C#; или является зарезервированным словом языка C#; или представляет <see cref="Access">путь доступа, </see> дополненный именем <ul><li>&#160;содержащего при этом недопустимые символы идентификатора на языке C#;</li>
		/// <li>либо являющегося зарезервированным словом языка C#;</li>
		/// <li>либо включающего частный случай, представляющий одно из: <see cref="CodeNameReservedWords.Namespace"/>, <see cref="CodeName.Parent"/> или <see cref="CodeName.Root"/>.</li></ul>
		/// Или хотя бы один пользовательский атрибут имеет значение <see langword="null"/>.
		/// Или <paramref name="baseType">базовый объект</paramref>, если он задан, не является <c>SByte</c>, <c>Byte</c>, <c>Int16</c>, <c>UInt16</c>, <c>Int32</c>, <c>UInt32</c>, <c>Int64</c> или <c>UInt64</c>.
		/// Или <paramref name="values"/> имеет значение <see langword="null"/> или содержит ссылку на объект со значением <see langword="null"/>.</exception>
		public CodeEnum(string name, CodeAccessModifier accessModifier = CodeAccessModifier.Default, string baseType = null, IEnumerable<CodeEnumItem> values = null, params string[] usingAttributes)
			: base(name, CodeNameType.Default, accessModifier, usingAttributes)
		{
			// A null or empty base type is normalised to an empty string, which generateCode
			// treats as "omit the ': type' clause". Any other value goes through
			// GetCheckedIdString.
			BaseType = !string.IsNullOrEmpty(baseType) ? GetCheckedIdString(baseType, CodeNameType.Default) : string.Empty;
			// The collection is always created, even when values is null, so Values is never null.
			// An empty enum is only rejected later, in generateCode.
			Values = new CodeEnumItemCollection(values);
		}

		/// <summary>
		/// Вызывает этот метод для генерации кода, соответствующего текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// При переопределении в производном классе, генерирует код, соответствующий текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// </summary>
		/// <param name="builder">Экземпляр класса <see cref="StringBuilder"/>, используемый для сбора вывода, генерируемого при вызове метода <see cref="ICodeGeneratable.GenerateCode(StringBuilder)"/>.</param>
		/// <exception cref="RalsavelModelException">Вызов <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> расценивается как частный случай <see cref="CodeGeneratableOperations.NonrecurringCodeGeneration">неповторяющейся операции</see>. Поэтому, если между вызовами <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> и <see cref="FlushCodeGeneration"/> у данного объекта <see cref="CodeItem"/> был вызван метод <see cref="CreateClone"/>, и параметр <see lang="out"/>&#160;<paramref name="generationType"/> вернул значение <see cref="CodeGenerationType.Nonrecurring"/>, класс <see cref="CodeItem"/>, его производный тип или тип, реализующий интерфейс <see cref="ICodeGeneratable"/>, выбрасывает исключение <see cref="RalsavelModelException"/>.</exception>
		protected override void generateCode(StringBuilder builder)
		{
			// Emptiness is checked at generation rather than construction because values can still
			// be added to Values after the object is built.
			if (Values.Count == 0)
				throw new RalsavelCoreException("EnumCannotGenerateCode", string.Format("Невозможно сгенерировать код для перечисления {0}, не имеющего значений Values.", Name));

			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, AccessModifier);
			// This writes " enum" with a leading space, since the access text before it is not
			// followed by a space.
			builder.Append(" enum");
			GenerateNameCode(builder, Name);

			// BaseType is never null here: the constructor stores either a checked identifier or
			// string.Empty.
			if (BaseType.Length > 0)
			{
				builder.Append(" : ");
				builder.Append(BaseType);
			}

			// The whole enum is written on one line, for example "public enum Color : Byte { Red,
			// Green }".
			builder.Append(" { ");
			Values.GenerateCode(builder);
			builder.AppendLine(" }");
		}

		/// <summary>
		/// Вызывает этот метод для получения блоков кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода. При переопределении в производном классе, получает блоки кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода.
		/// </summary>
		/// <param name="blocks">Объект <see cref="List{T}"/>, в который добавляются блоки объекта <see cref="CodeBlock"/>.</param>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// Item blocks are collected first and the base blocks second, so callers see them in
			// that order.
			Values.GetCodeBlocks(blocks);
			base.getCodeBlocks(blocks);
		}
	}
}
