using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents an operator.
	/// 
	/// Sources:
	/// - <a href="http://msdn.microsoft.com/ru-ru/library/3bdb2z3d.aspx"/>
	/// </summary>
	public sealed partial class CodeOperator : CodeOperatorBase
	{
		/// <summary>
		/// Gets or sets whether an operator is unary.
		/// </summary>
		public bool IsUnaryOperation { get; private set; }
		/// <summary>
		/// Gets or sets operator operation.
		/// </summary>
		public string Operation { get; private set; }
		/// <summary>
		/// Gets or sets left argument of the operation.
		/// </summary>
		public CodeArgument LeftArgument { get; private set; }
		/// <summary>
		/// Gets or sets right argument of the operation.
		/// </summary>
		public CodeArgument RightArgument { get; private set; }

		/// <summary>
		/// Generates code of an operator.
		/// </summary>
		/// <param name="builder"></param>
		protected override void generateCode(StringBuilder builder)
		{
			builder.CheckExpectedParameter("builder");
			this.LeftArgument.CheckExpectedParameter(PropertyOf<CodeOperator>.GetMemberName(x => x.LeftArgument));

			this.GenerateOperatorPrefix(builder);
			// The output so far reads like "public static int operator +".
			builder.Append(' ').Append(this.Operation);
			CheckOperationType(this.Operation);
			// The parameter list follows in parentheses: LeftArgument, then for a binary
			// operator a comma and RightArgument, each written through ToString.
			builder.Append('(').Append(this.LeftArgument);
			builder.AppendIf((!this.IsUnaryOperation), ',').AppendIf((!this.IsUnaryOperation), ' ').AppendIf((!this.IsUnaryOperation), this.RightArgument);
			builder.Append(')');
		}

		/// <summary>
		/// Gets operands count
		/// </summary>
		/// <param name="operation"></param>
		/// <returns></returns>
		// ReSharper disable once CSharpWarnings::CS1591
		public static int GetOperandsCount(string operation)
		{
			return operation.CheckEvaluate(CheckOperationType, PropertyOf<CodeOperator>.GetMemberName(x => x.Operation)) ? 1 : 2;
		}
	}
}
