/*
 * Writes a C# interface declaration into a StringBuilder: attributes, access, an optional partial
 * keyword, the type name, base interfaces, where clauses and then the Items block. That same Items
 * block is the only code block it reports.
 */
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Describes a interface declaration.
	/// </summary>
	public sealed partial class CodeInterface : CodeClassBase
	{
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter(PropertyOf<CodeInterface>.GetMemberName(x => x.UsingAttributes)).CheckExpectedParameter("builder");
			this.Items.CheckExpectedParameter(PropertyOf<CodeInterface>.GetMemberName(x => x.Items));

			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, this.AccessModifier);
			GeneratePartialCode(builder, this.IsPartial);
			this.ObjectType.GenerateCode(builder.Append("interface "));
			// Non-null base names are first checked with CheckTemplateString.
			// GenerateInterfacesCode writes " : " before the first name and ", " before each later
			// one, and writes nothing when the list is empty or starts with null.
			this.Interfaces.CheckExpectedParameter("this.Interfaces").Map((value) => (value != null) ? value.CheckTemplateString() : value).Do((items) =>
				GenerateInterfacesCode(builder, items));
			GenerateWhereDeclarationsCode(builder, this.WhereDeclarations);
			GenerateBlockCode(builder, this.Items);
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			blocks.CheckExpectedParameter("blocks").Add(this.Items.CheckExpectedParameter(PropertyOf<CodeInterface>.GetMemberName(x => x.Items)));
		}
	}
}
