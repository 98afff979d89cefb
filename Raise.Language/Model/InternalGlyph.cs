/*
 * Abstract glyph base that only forwards the type name and value to Glyph and adds no invariant
 * beyond the base one.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.Model {
	internal abstract class InternalGlyph : Glyph {
		internal InternalGlyph(string typeName, string value)
			: base(typeName, value) {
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
