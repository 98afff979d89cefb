using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a property declaration.
	/// </summary>
	public sealed class CodeProperty : CodeAccessTypeObject
	{
		/// <summary>
		/// Gets or sets the last CodeBlock of the get block of property.
		/// </summary>
		public CodePropertyBlock GetBlock { get; private set; }
		/// <summary>
		/// Gets or sets the last CodeBlock of the set block of property.
		/// </summary>
		public CodePropertyBlock SetBlock { get; private set; }
		/// <summary>
		/// Gets or sets attribute of the property.
		/// </summary>
		public CodePropertyAttribute PropertyAttribute { get; private set; }
		/// <summary>
		/// Gets or sets method attribute of the property.
		/// </summary>
		public CodeMethodAttribute MethodAttribute { get; private set; }

		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.ObjectType.CheckExpectedParameter(PropertyOf<CodeProperty>.GetMemberName(x => x.ObjectType));

			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, this.AccessModifier);

            // The method attribute is written only when some accessor has its own access modifier,
            // and not for an override with Default access.
            if (this.SetBlock.CheckEvaluate((block) => block.CheckExpectedParameter().Access != CodeAccessModifier.Default) || this.GetBlock.CheckEvaluate((block) => (block.CheckExpectedParameter().Access != CodeAccessModifier.Default)))
				if (!(this.AccessModifier == CodeAccessModifier.Default && this.MethodAttribute == CodeMethodAttribute.Override))
					GenerateAttributeCode(builder, this.MethodAttribute);

			this.ObjectType.GenerateCode(builder);
			// The body opens on a new line, for example "int Count \n{\n".
			builder.Append(' ').Append(this.Name).Append(" \n{\n");

            // When no accessor has its own modifier, a present get block generates itself (a block
            // always writes the get keyword) and a present set block is written with the set keyword.
            // Otherwise both go through GeneratePropertyBlockCode with an explicit get or set
            // keyword.
            if (this.SetBlock.CheckEvaluate((block) => block.CheckExpectedParameter().Access == CodeAccessModifier.Default) && this.GetBlock.CheckEvaluate((block) => (block.CheckExpectedParameter().Access == CodeAccessModifier.Default)))
				builder.AppendIf(this.GetBlock != null, () => this.GetBlock.GenerateCode(builder)).AppendIf(this.SetBlock != null, () => CodePropertyBlock.GeneratePropertyBlockCode(builder, this.SetBlock, false));
			else
			{
				CodePropertyBlock.GeneratePropertyBlockCode(builder, this.GetBlock, true);
				CodePropertyBlock.GeneratePropertyBlockCode(builder, this.SetBlock, false);
			}

			builder.Append("}\n");
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// The get accessor must be present to collect blocks; the set accessor is collected when present.
			blocks.CheckExpectedParameter("blocks").Add(this.GetBlock.CheckExpectedParameter(PropertyOf<CodeProperty>.GetMemberName(x => x.GetBlock)).CodeBlock);
			if (this.SetBlock != null)
				blocks.Add(this.SetBlock.CodeBlock);
		}
	}
}
