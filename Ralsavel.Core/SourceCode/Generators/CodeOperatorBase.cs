using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Предоставляет функции генерации исходного кода операции.
	/// </summary>
	public abstract class CodeOperatorBase : CodeTypeObject
	{

		public const string OperatorName = "operator";
		public const CodeMethodAttribute OperatorAttribute = CodeMethodAttribute.Static;
		public const CodeAccessModifier OperatorAccessModifier = CodeAccessModifier.Public;

		/// <summary>
		/// Writes "static" and "public" directly rather than using OperatorAttribute and
		/// OperatorAccessModifier, so those constants and this output must be kept in step by hand.
		/// </summary>
		protected void GenerateOperatorPrefix(StringBuilder builder)
		{

			GenerateUsingAttributes(builder);

			CodeItem.GenerateAttributeCode(builder, CodeMethodAttribute.Static);
			CodeItem.GenerateAccessCode(builder, CodeAccessModifier.Public);

		}

		/// <summary>
		/// Operator arguments may not carry default values, so any argument that has a value is
		/// rejected.
		/// </summary>
		protected static void CheckArgument(CodeArgument argument, string argumentName)
		{
			if (argument == null)
			{
				throw new ArgumentNullException(argumentName);
			}
			if (argument.HasValue)
			{
				throw new ArgumentException("Аргумент операции не может иметь значение по умолчанию.", argumentName);
			}
		}

		/// <summary>
		/// Блок тела операции.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		protected CodeOperatorBase(CodeObjectType objectType, CodeBlock codeBlock, params string[] usingAttributes)
			: base(OperatorName, CodeNameType.Default, objectType, usingAttributes)
		{
			if (codeBlock == null)
			{
				throw new ArgumentNullException("codeBlock");
			}
			// An operator needs a body; a source-empty block is rejected when the object is built,
			// not when code is generated.
			if (codeBlock.IsSourceEmpty)
			{
				throw new ArgumentException("Блок кода операции не может быть пустым.", "codeBlock");
			}
			CodeBlock = codeBlock;
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// The operator's own block comes before blocks collected by the base class.
			blocks.Add(CodeBlock);
			base.getCodeBlocks(blocks);
		}

	}

	/// <summary>
	/// Предоставляет функции генерации исходного кода операции преобразования.
	/// </summary>
	public sealed class CodeConversionOperator : CodeOperatorBase
	{

		/// <summary>
		/// Аргумент преобразования.
		/// </summary>
		public CodeArgument ConvertingArgument { get; private set; }

		/// <summary>
		/// Тип преобразования.
		/// </summary>
		public CodeConversionType ConversionType { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.SourceCode.Generators.CodeConversionOperator"/>.
		/// </summary>
		/// <param name="conversionType">Тип преобразования (неявный или явный).</param>
		/// <param name="objectType">Тип, к которому выполняется преобразование.</param>
		/// <param name="convertingArgument">Аргумент преобразования.</param>
		/// <param name="codeBlock">Блок тела операции.</param>
		/// <param name="usingAttributes">Атрибуты использования, если таковые предшествуют коду операции.</param>
		public CodeConversionOperator(CodeConversionType conversionType, CodeObjectType objectType, CodeArgument convertingArgument, CodeBlock codeBlock, params string[] usingAttributes)
			: base(objectType, codeBlock, usingAttributes)
		{
			// Base validation of the code block runs before this check, so a bad block is reported
			// before a bad argument.
			CheckArgument(convertingArgument, "convertingArgument");
			ConversionType = conversionType;
			ConvertingArgument = convertingArgument;
		}

		protected override void generateCode(StringBuilder builder)
		{

			GenerateOperatorPrefix(builder);

			CodeItem.GenerateConversionCode(builder, ConversionType);
			// The emitted name is "operator", followed by the target type; the converting argument
			// goes in parentheses.
			CodeItem.GenerateNameCode(builder, Name, null);
			ObjectType.GenerateCode(builder);
			builder.Append("(");
			ConvertingArgument.GenerateCode(builder);
			builder.AppendLine(")");
			CodeItem.GenerateBlockCode(builder, CodeBlock, true);

		}

	}

}
