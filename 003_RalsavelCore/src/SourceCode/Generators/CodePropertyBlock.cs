using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents code block of a property in class instance.
	/// </summary>
	public sealed class CodePropertyBlock : CodeItem, ICodeBlockContainer
	{
		public static implicit operator CodePropertyBlock(CodeBlock codeBlock)
		{
			// A null CodeBlock converts to a block without a CodeBlock, not to null.
			return new CodePropertyBlock(codeBlock);
		}

		/// <summary>
		/// Constructs instance of the object and fills with default values the fields of the object.
		/// </summary>
		public CodePropertyBlock(CodeBlock codeBlock = null, CodeAccessModifier accessModifier = CodeAccessModifier.Default)
			: base()
		{
			if (codeBlock != null)
				this.CodeBlock = codeBlock;
			this.Access = accessModifier;
		}

		/// <summary>
		/// Gets or sets CodeBlock of the item.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }
		/// <summary>
		/// Gets or sets access modifier of the property block.
		/// </summary>
		public CodeAccessModifier Access { get; private set; }

		protected override void generateCode(StringBuilder builder)
		{
			GeneratePropertyBlockCode(builder, this, true);
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks").Add(this.CodeBlock.CheckExpectedParameter(PropertyOf<CodePropertyBlock>.GetMemberName(x => x.CodeBlock)));
		}

		public static void GeneratePropertyBlockCode(StringBuilder builder, CodePropertyBlock block, bool isGet)
		{
			builder.CheckExpectedParameter("builder");
			// A missing accessor writes nothing.
			if (block == null)
				return;

			// Default writes no modifier. Other values prefix the keyword, for example "private
			// get ".
			if (block.Access != CodeAccessModifier.Default)
				GenerateAccessCode(builder, block.Access);
			builder.Append(isGet ? "get " : "set ");
			GenerateBlockCode(builder, block.CodeBlock.CheckExpectedParameter(PropertyOf<CodePropertyBlock>.GetMemberName(x => x.CodeBlock)));
		}
	}
}
