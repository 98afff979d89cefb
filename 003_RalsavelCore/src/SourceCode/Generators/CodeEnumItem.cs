using System;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an item of enum.
	/// </summary>
	[CodeTarget(Target= CodeItemTarget.Enum)]
	public sealed class CodeEnumItem : CodeObject
	{
		/// <summary>
		/// Gets or sets default value of the item to generate.
		/// </summary>
		public string DefaultValue { get; private set; }
		/// <summary>
		/// Gets whether this instance has default value.
		/// </summary>
		public bool HasValue
		{
			get
			{
				return this.DefaultValue != null;
			}
		}

		public static implicit operator CodeEnumItem(string item)
		{
			// A null string converts to null rather than to an item. Otherwise only Name is set.
			return (item != null) ? new CodeEnumItem() { Name = item } : null;
		}
		/// <summary>
		/// Generates code of the enum item.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.UsingAttributes.CheckExpectedParameter(PropertyOf<CodeEnumItem>.GetMemberName(x => x.UsingAttributes));

			GenerateUsingAttributes(builder);
			GenerateNameCode(builder, this.Name);
            // The value follows the space left by the name. For example: "Red = 1".
            builder.AppendIf(this.HasValue, () => "= " + this.DefaultValue);
		}
	}
}
