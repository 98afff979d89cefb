/*
 * Writes a namespace declaration as "namespace " plus the name, followed by its code block. The
 * same block is handed out for block collection and for const-directive extraction, and each of
 * these operations first requires CodeBlock to be set.
 */
using System.Collections.Generic;
using Ralsavel.Text.RegularExpressions;
using Ralsavel.Text;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents namespace declaration.
	/// </summary>
	[CodeTarget(Target= CodeItemTarget.Namespace)]
	public sealed class CodeNamespace : CodeObjectBase, ICodeBlockContainer, IConstDirectivesExtractor
	{
		/// <summary>
		/// Gets or sets source code source of the code item.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Generates code of the namespace.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeNamespace>.GetMemberName(x => x.CodeBlock));

			builder.Append("namespace ");

            this.Name.CheckExpectedParameter(PropertyOf<CodeNamespace>.GetMemberName(x => x.Name));
            this.Name.CheckTemplateString(PropertyOf<CodeNamespace>.GetMemberName(x => x.Name));
            builder.Append(this.Name);
			
			// With scopes on, GenerateBlockCode keeps the braces held in the block source. It
			// would skip a null block, but the check above already requires one.
			GenerateBlockCode(builder, this.CodeBlock);
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks");
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeNamespace>.GetMemberName(x => x.CodeBlock));

			// Only this namespace's own block is added here.
			blocks.Add(this.CodeBlock);
		}

		public void ExtractConstDirectives()
		{
			// Extraction runs on the block without a target collection, unlike CodeClass, which
			// passes its ConstDirectives.
			this.CodeBlock.CheckExpectedParameter(PropertyOf<CodeNamespace>.GetMemberName(x => x.CodeBlock)).ExtractConstDirectives();
		}
	}
}
