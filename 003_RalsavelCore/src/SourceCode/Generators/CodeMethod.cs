using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a code method object that can generate a code with method standards.
	/// </summary>
	public sealed class CodeMethod : CodeDelegateBase, ICodeBlockContainer
	{
		/// <summary>
		/// This appends no method code.
		/// </summary>
		protected override void generateCode(StringBuilder builder)
		{
		}

		/// <summary>
		/// This adds no code blocks, even though the class is an ICodeBlockContainer.
		/// </summary>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
		}
	}
}
