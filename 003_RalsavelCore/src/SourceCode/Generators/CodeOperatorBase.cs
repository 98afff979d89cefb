using System.Text;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a base class of normal and conversion operator.
	/// 
	/// Related resources:
	/// - <a href="http://msdn.microsoft.com/en-us/library/aa691307%28v=vs.71%29.aspx"/>
	/// </summary>
	public abstract class CodeOperatorBase : CodeTypeObject
	{
		public const string OperatorName = "operator";
		/// <summary>
		/// C# requires user-defined operators to be public and static, so these values are fixed
		/// rather than settable.
		/// </summary>
		public const CodeMethodAttribute OperatorAttribute = CodeMethodAttribute.Static;
		public const CodeAccessModifier OperatorAccessModifier = CodeAccessModifier.Public;

		/// <summary>
		/// Generates header of the operator.
		/// </summary>
		/// <param name="builder"></param>
		protected void GenerateOperatorPrefix(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeOperatorBase>.GetMemberName(x => x.UsingAttributes));

			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, OperatorAccessModifier);
			GenerateAttributeCode(builder, OperatorAttribute);
			this.ObjectType.CheckExpectedParameter(PropertyOf<CodeOperatorBase>.GetMemberName(x => x.ObjectType)).GenerateCode(builder);
			// No space is written after "operator"; callers add what follows.
			builder.Append(' ').Append(OperatorName);
		}

		protected static void CheckArgument(CodeArgument argument, string argumentName)
		{
			// Both the argument and its ObjectType must be present.
			argument.CheckExpectedParameter(argumentName).ObjectType.CheckExpectedParameter(PropertyOf<CodeArgument>.GetMemberName(x => x.ObjectType));
		}

		/// <summary>
		/// Gets or sets code block code of this instance.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// The blocks come from the operator's single CodeBlock.
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeOperatorBase>.GetMemberName(x => x.CodeBlock)).GetCodeBlocks(blocks);
		}
	}
}
