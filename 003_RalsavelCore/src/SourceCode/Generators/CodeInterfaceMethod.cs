using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code interface method object that can generate a code with interface method standards.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceMethod : CodeDelegateBase
	{
		/// <summary>
		/// This appends nothing for the interface method.
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{
		}
	}
}
