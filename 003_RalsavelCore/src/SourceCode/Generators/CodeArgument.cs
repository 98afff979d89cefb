using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a method argument.
	/// </summary>
	public sealed class CodeArgument : CodeTypeObject
	{
		/// <summary>
		/// Gets or sets default value of the argument.
		/// </summary>
		public string DefaultValue { get; private set; }
		/// <summary>
		/// Gets or sets type of argument attribute.
		/// </summary>
		public CodeArgumentAttribute ArgumentAttribute { get; private set; }
		/// <summary>
		/// Gets whether this instance has default value.
		/// </summary>
		public bool HasValue
		{
			get 
			{
				// An empty string still counts as a value, so " = " is written with nothing after
				// it.
				return this.DefaultValue != null;
			}
		}
		/// <summary>
		/// Generates code of the argument.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			this.ObjectType.CheckExpectedParameter("ObjectType");
			GenerateAttributeCode(builder.CheckExpectedParameter("builder"), this.ArgumentAttribute);
			// ObjectType is written through ToString. For example: "int count = 0".
			builder.Append(this.ObjectType).Append(' ').Append(this.Name).AppendIf(this.HasValue, " = " + this.DefaultValue);
		}
	}
}
