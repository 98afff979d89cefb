using Ralsavel.ObjectModel;
using System.Text;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an enum declaration.
	/// </summary>
	[CodeTarget(Target= CodeItemTarget.Class | CodeItemTarget.Namespace)]
	public sealed partial class CodeEnum : CodeAccessObject
	{
		/// <summary>
		/// Gets or set base type of the enum.
		/// </summary>
		public string BaseType { get; private set; }

		/// <summary>
		/// Generates code of the enum.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.Items.CheckExpectedParameter("Items");

			// Enums get only attributes, access and name; no modifiers and no partial.
			GenerateUsingAttributes(builder);
			GenerateAccessCode(builder, this.AccessModifier);
			builder.Append("enum ");
			GenerateNameCode(builder, this.Name);
			// A base type is written as ": int " with a trailing space, and a null base type
			// writes nothing.
			builder.AppendIf((this.BaseType != null), string.Format(": {0} ", this.BaseType));
			// Items is written as the body, braces included.
			GenerateBlockCode(builder, this.Items);
		}
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{ blocks.CheckExpectedParameter("blocks").Add(this.Items.CheckExpectedParameter(PropertyOf<CodeEnum>.GetMemberName(x => x.Items))); }
	}
}
