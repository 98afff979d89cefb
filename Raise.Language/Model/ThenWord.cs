using System.Diagnostics.Contracts;

namespace Raise.Language.Model {
	public sealed class ThenWord : Word {
		public new ThenWordType WordType {
			// The cast assumes the base word type is a ThenWordType; the constructor only takes
			// that type, so it holds for every ThenWord.
			get { ThenWordType result = (ThenWordType)base.WordType; Contract.Ensures(result != null); return result; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ThenWord"/> class.
		/// </summary>
		/// <param name="wordType">
		/// Instance of <see cref="T:ThenWordType"/> with name.
		/// </param>
		/// <param name="primaryGlyph">
		/// Primary instance of type <see cref="T:Glyph"/> that belongs to this Word.
		/// </param>
		/// <param name="secondaryGlyph">
		/// Optional secondary instance of type <see cref="T:Glyph"/> that belongs to this Word.
		/// </param>
		internal ThenWord(ThenWordType wordType, Glyph primaryGlyph, Glyph secondaryGlyph)
			: base(wordType, primaryGlyph, secondaryGlyph) {
			// Adds no fields of its own, so there is nothing to assign under the flag; only the
			// base and empty local invariant checks run.
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			evaluatingInvariant = wasEvaluatingInvariant;
			InvariantMethod();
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
