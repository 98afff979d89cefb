/*
 * Contract class for IWordTypePool; GetWordType requires a primary glyph type deriving from Glyph,
 * while the secondary type may be null or must also derive from Glyph.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
	[ContractClassFor(typeof(IWordTypePool))]
	internal abstract class IWordTypePoolContract : IWordTypePool
	{
		public abstract bool ContainsName(string wordTypeName);

		private IWordTypePoolContract()
		{
		}

		#region IWordTypePool members

		public WordType GetWordType(Type primaryGlyphType, Type secondaryGlyphType, WordContext context)
		{
			// IsSubclassOf is strict, so typeof(Glyph) itself fails and only derived types such as
			// ChainGlyph pass.
			Contract.Requires(primaryGlyphType != null && primaryGlyphType.IsSubclassOf(typeof(Glyph)));
			Contract.Requires(secondaryGlyphType == null || secondaryGlyphType.IsSubclassOf(typeof(Glyph)));

			return null;
		}
		#endregion
	}
}
