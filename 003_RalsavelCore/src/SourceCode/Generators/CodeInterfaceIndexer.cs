using Ralsavel.Core.SourceCode.Constants;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code interface indexer object that can generate a code with interface indexer standards.
	/// </summary>
	[CodeTarget(Target = CodeItemTarget.Interface)]
	public sealed class CodeInterfaceIndexer : CodeDelegateBase
	{
		/// <summary>
		/// This appends nothing to the builder.
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{
		}
	}
}
