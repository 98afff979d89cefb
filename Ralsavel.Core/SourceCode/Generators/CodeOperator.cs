using System;
using System.Linq;
using System.Text;
using Ralsavel.Core.Models;
using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Операция, представленная как целиком, в виде статического члена класса.
	/// </summary>
	public sealed class CodeOperator : CodeOperatorBase
	{
		/// <summary>
		/// Значение, показывающее, что используется унарная операция.
		/// </summary>
		public bool IsUnaryOperation { get; private set; }
		/// <summary>
		/// Название текущей операции (арифметической, логической или битовой).
		/// </summary>
		public string Operation { get; private set; }
		/// <summary>
		/// Левый аргумент.
		/// </summary>
		/// <remarks>
		/// Для унарной операции может иметь значение, показывающее правый операнд.
		/// </remarks>
		public CodeArgument LeftArgument { get; private set; }
		/// <summary>
		/// Правый аргумент. Для унарной операции должен иметь значение <see langword="null"/>.
		/// </summary>
		public CodeArgument RightArgument { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeOperator"/>, используя название операции, объект типа и совокупность объектов, представляющих аргументы, возвращаемый тип, а также код блока, содержащий алгоритм работы операции.
		/// </summary>
		/// <param name="operation">Операция. Может иметь значение: <c>++</c>, <c>--</c>, <c>!</c>, <c>~</c>, <c>true</c>, <c>false</c>, <c>+</c>, <c>-</c>, <c>*</c>, <c>/</c>, <c>%</c>, <c>&amp;</c>, <c>|</c>, <c>^</c>, <c>&lt;&lt;</c>, <c>&gt;&gt;</c>, <c>==</c>, <c>!=</c>, <c>&gt;=</c>, <c>&lt;=</c>, <c>&gt;</c>, <c>&lt;</c>.</param>
		/// <param name="objectType">Тип возвращаемого объекта.</param>
		/// <param name="leftArgument">Левый аргумент.</param>
		/// <param name="rightArgument">Правый аргумент. Для унарной операции должен иметь значение <see langword="null"/>.</param>
		/// <param name="codeBlock">Код, который будет <see cref="ICodeGeneratable.GenerateCode(System.Text.StringBuilder)">сгенерирован</see> при вызове данного члена класса.</param>
		/// <param name="usingAttributes">Совокупность атрибутов класса, которые указывают на необходимость задания вместе с конструктором или сеттером свойства.</param>
		/// <exception cref="ArgumentNullException"><paramref name="operation"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="operation"/> не является корректным наименованием. Либо указанное <paramref name="operation">наименование операции</paramref> является унарным, а <paramref name="rightArgument">правый аргумент</paramref> не равен <see langword="null"/>.</exception>
		/// <exception cref="RalsavelModelException"><paramref name="objectType"/> имеет значение <see langword="null"/>. Или хотя бы один пользовательский атрибут имеет значение <see langword="null"/>.</exception>
		public CodeOperator(string operation, CodeObjectType objectType, CodeArgument leftArgument, CodeArgument rightArgument, CodeBlock codeBlock, params string[] usingAttributes)
			: base(objectType, codeBlock, usingAttributes)
		{
			// Null is rejected here, before GetOperandsCount, because that method reads
			// operation.Length and has no null check of its own.
			if (operation == null)
				throw new ArgumentNullException("operation");

			// An operand count of zero doubles as the "unknown operation" signal, so a single
			// lookup both validates the name and decides whether the operation is unary or binary.
			int operandsCount = GetOperandsCount(operation);
			if (operandsCount == 0)
				throw new ArgumentException(string.Format("Строка \"{0}\" не является корректным наименованием операции.", operation), "operation");

			// The left argument is checked for both kinds because a unary operator still takes
			// exactly one operand, and it is stored in LeftArgument.
			IsUnaryOperation = operandsCount == 1;
			CheckArgument(leftArgument, "leftArgument");

			// For a unary operation a right argument is an error, not something silently dropped.
			// Otherwise a caller could believe a second operand would be emitted when generateCode
			// never writes it.
			if (IsUnaryOperation)
			{
				// Проверка, что отсутствует второй операнд
				if (rightArgument != null)
					throw new ArgumentException(string.Format("В унарной операции \"{0}\" правый аргумент должен отсутствовать.", operation), "rightArgument");
			}
			else
				CheckArgument(rightArgument, "rightArgument");

			// Properties are assigned only after every check has passed, so a failed construction
			// never leaves a half-initialised operator.
			Operation = operation;
			LeftArgument = leftArgument;
			RightArgument = rightArgument;
		}

		/// <summary>
		/// Вызывает этот метод для генерации кода, соответствующего текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// При переопределении в производном классе, генерирует код, соответствующий текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// </summary>
		/// <param name="builder">Экземпляр класса <see cref="StringBuilder"/>, используемый для сбора вывода, генерируемого при вызове метода <see cref="ICodeGeneratable.GenerateCode(StringBuilder)"/>.</param>
		/// <exception cref="RalsavelModelException">Вызов <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> расценивается как частный случай <see cref="CodeGeneratableOperations.NonrecurringCodeGeneration">неповторяющейся операции</see>. Поэтому, если между вызовами <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> и <see cref="FlushCodeGeneration"/> у данного объекта <see cref="CodeItem"/> был вызван метод <see cref="CreateClone"/>, и параметр <see lang="out"/>&#160;<paramref name="generationType"/> вернул значение <see cref="CodeGenerationType.Nonrecurring"/>, класс <see cref="CodeItem"/>, его производный тип или тип, реализующий интерфейс <see cref="ICodeGeneratable"/>, выбрасывает исключение <see cref="RalsavelModelException"/>.</exception>
		protected override void generateCode(StringBuilder builder)
		{
			// Output order is prefix, return type, name, then the operation token. For a binary
			// "+" returning Int32 this yields roughly "... Int32 <name> +(a,b)" followed by the
			// body block.
			GenerateOperatorPrefix(builder);
			ObjectType.GenerateCode(builder);

			GenerateNameCode(builder, Name);

			builder.Append(' ');
			builder.Append(Operation);

			builder.Append('(');
			// LeftArgument is always emitted, because the constructor guarantees it was checked
			// for both unary and binary operations.
			LeftArgument.GenerateCode(builder);

			// RightArgument is non-null only when IsUnaryOperation is false, so this guard is what
			// keeps the null right argument of a unary operator from being dereferenced.
			if (!IsUnaryOperation)
			{
				// Генерация, только если не унарная операция
				builder.Append(',');
				RightArgument.GenerateCode(builder);
			}
			// The closing parenthesis ends the line so that the block generated next starts on its
			// own line.
			builder.AppendLine(")");

			GenerateBlockCode(builder, CodeBlock, true);
		}

		/// <summary>
		/// Возвращает количество операндов указанной операции.
		/// </summary>
		/// <param name="operation">Наименование операции.</param>
		/// <returns>Значение <c>2</c> для бинарной операции, <c>1</c> для унарной операции; <c>0</c>, если <paramref name="operation"/> не является корректным наименованием операции.</returns>
		public static int GetOperandsCount(string operation)
		{
			// This is a fast reject before the switch. The longest accepted name, "false", has 5
			// characters, so anything empty or longer than that cannot match any case.
			if (operation.Length == 0 || operation.Length > 5)
				return 0;

			// The match is exact and case-sensitive. "True", " +" or "+=" all fall through to 0
			// and are treated as invalid.
			switch (operation)
			{
				case "+":
				case "-":
				case "*":
				case "/":
				case "%":
				case "&":
				case "|":
				case "^":
				case "<<":
				case ">>":
				case "==":
				case "!=":
				case ">=":
				case "<=":
				case ">":
				case "<":
					// These sixteen tokens are the binary operations: arithmetic, bitwise, shift
					// and comparison.
					return 2;

				case "++":
				case "--":
				case "!":
				case "~":
				case "true":
				case "false":
					// These six tokens are unary. "true" and "false" are counted as one-operand
					// operators, not as literals.
					return 1;
			}

			// Any name that passes the length filter but matches no case ends up here and returns
			// 0.
			return 0;
		}
	}
}
