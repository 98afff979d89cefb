/*
 * Collection of enum items generated as a comma-separated list. The params constructor casts its
 * array to IEnumerable so the call reaches the other constructor.
 */
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode.Generators
{
	[CodeAcceptor(Target = CodeItemTarget.Enum)]
	public sealed class CodeEnumItemCollection : CodeObjectCollection<CodeEnumItem>
	{
		public CodeEnumItemCollection(IEnumerable<CodeEnumItem> items = null)
			: base(CodeObjectCollectionGenerationType.CommaDivision, items) { }

		public CodeEnumItemCollection(params CodeEnumItem[] items)
			: this((IEnumerable<CodeEnumItem>)items) { }
	}
}
