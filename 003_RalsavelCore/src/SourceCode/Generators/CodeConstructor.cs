/*
 * Models a constructor as an access-level code object that writes its code into a StringBuilder,
 * adds its code blocks to a caller-supplied list and carries a linked object.
 */
using Ralsavel.Core.SourceCode.Constants;
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	public sealed class CodeConstructor : CodeAccessObject, ICodeBlockContainer, IHasLinkedObject
	{
		protected override void generateCode(StringBuilder builder)
		{
			
		}

		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			
		}

		/// <summary>
		/// Implemented explicitly, so LinkedObject can only be reached through an IHasLinkedObject
		/// reference.
		/// </summary>
		object IHasLinkedObject.LinkedObject
		{
			get => default;
			set
			{
				
			}
		}
	}
}
