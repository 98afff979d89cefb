using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model {
	internal sealed class DirectionGlyphContainer : GlyphContainer<DirectionGlyph> {
		public DirectionGlyphContainer()
			: base(false) {
			foreach (DirectionType directionType in System.Enum.GetValues(typeof(DirectionType))) {
				AddGlyph(new DirectionGlyph(directionType));
			}
		}

		/// <summary>
		/// The type name is the glyph's own Name constant; it must pass the glyph type name rules
		/// promised by the postcondition.
		/// </summary>
		public override string GlyphTypeName {
			get { string result = DirectionGlyph.Name; Contract.Ensures(GlyphRules.TypeNameIsValid(result)); return result; }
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
