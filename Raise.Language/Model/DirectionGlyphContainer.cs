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
		/// The type name is a literal here, not a shared constant; it must still pass the glyph
		/// type name rules promised by the postcondition.
		/// </summary>
		public override string GlyphTypeName {
			get { string result = "Direction"; Contract.Ensures(GlyphRules.TypeNameIsValid(result)); return result; }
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
