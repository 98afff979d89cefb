using System.Diagnostics.Contracts;

namespace Raise.Language.Model {
	/// <summary>
	/// Adds no invariant of its own; the override keeps the base glyph invariant running through
	/// the guard pattern.
	/// </summary>
	internal abstract class InternalGlyph : Glyph {
		internal InternalGlyph(string typeName, string value)
			: base(typeName, value) {
		}

		[ContractInvariantMethod]
		protected override void __n0b645b34a53a190514324bd4() {
			base.__n0b645b34a53a190514324bd4();
			if ( ! i) {
				i = true;
				try {
				}
				finally {
					i = false;
				}
			}
		}
	}
}
