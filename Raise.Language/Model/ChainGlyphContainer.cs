/*
 * Builds a glyph container pre-filled with one ChainGlyph per allowed chain name, eight glyphs for
 * the names A to H, and reports "Chain" as the type name of the glyphs it holds.
 */
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model {
	internal sealed class ChainGlyphContainer : GlyphContainer<ChainGlyph> {
		public ChainGlyphContainer()
			: base(false) {
			foreach (string chainName in SharedChainData.AllowedChainNames) {
				AddGlyph(new ChainGlyph(chainName));
			}
		}

		public override string GlyphTypeName {
			get { string result = ChainGlyph.Name; Contract.Ensures(GlyphRules.TypeNameIsValid(result)); return result; }
		}

		[ContractInvariantMethod]
		protected override void InvariantMethod() {
			base.InvariantMethod();
			if ( ! evaluatingInvariant) {
				evaluatingInvariant = true;
				try {
				}
				finally {
					evaluatingInvariant = false;
				}
			}
		}
	}
}
