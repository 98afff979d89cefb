using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents the conversion operator.
	/// 
	/// Sources:
	/// - <a href="http://msdn.microsoft.com/en-us/library/3bdb2z3d.aspx"/>
	/// </summary>
	public sealed class CodeConversionOperator : CodeOperatorBase
	{
		/// <summary>
		/// Gets or sets instance of non-target type that converts to target and vice versa.
		/// </summary>
		public CodeArgument ConvertingArgument { get; private set; }
		/// <summary>
		/// Gets or sets whether the operation is implicit or explicit.
		/// </summary>
		public CodeConversionType ConversionType { get; private set; }

		/// <summary>
		/// Generates the code of a type conversion operator.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");

			this.GenerateOperatorPrefix(builder);
			GenerateConversionCode(builder, this.ConversionType.CheckExpectedParameter(PropertyOf<CodeConversionOperator>.GetMemberName(x => x.ConversionType)));
			builder.Append(" (");
			// The argument and its type are checked before any part of the parameter is written.
			CheckArgument(this.ConvertingArgument, PropertyOf<CodeConversionOperator>.GetMemberName(x => x.ConvertingArgument));
			this.ConvertingArgument.ObjectType.GenerateCode(builder);
			builder.Append(' ').Append(this.ConvertingArgument.Name);
			// The signature ends with ")\n". The body is not written here.
			builder.Append(")\n");
		}
	}
}
