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
			// Uses ChainGlyph.Name so the container and the glyph type always agree on the type
			// name "Chain".
			get { string result = ChainGlyph.Name; Contract.Ensures(GlyphRules.TypeNameIsValid(result)); return result; }
		}

		[ContractInvariantMethod]
		protected override void __n0b645b34a53a190514324bd4() {
			base.__n0b645b34a53a190514324bd4();
			if ( ! g) {
				g = true;
				try {
				}
				finally {
					g = false;
				}
			}
		}
	}
}
