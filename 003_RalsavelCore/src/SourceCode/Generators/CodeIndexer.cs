/*
 * Indexer code object on the delegate base that overrides the code-text and code-block generation
 * hooks.
 */
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	public sealed class CodeIndexer : CodeDelegateBase
	{
		protected override void generateCode(StringBuilder builder)
		{
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
		}
	}
}
