/*
 * Represents a glyph whose value is a chain name, tagged with the type name "Chain". The
 * constructor requires a valid chain name and then runs the invariant, which re-checks that name
 * after the base glyph's own invariant.
 */
using System.Diagnostics.Contracts;
using Raise.Language.Rules;

namespace Raise.Language.Model {
	public sealed class ChainGlyph : Glyph {
		public const string Name = "Chain";

		[ContractInvariantMethod]
		protected override void InvariantMethod() {
			base.InvariantMethod();
			// The flag stops this check from re-entering itself when reading Value triggers
			// another invariant check.
			if ( ! evaluatingInvariant) {
				evaluatingInvariant = true;
				try {
					Contract.Invariant(ChainRules.NameIsValid(this.Value));
				}
				finally {
					evaluatingInvariant = false;
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:ChainGlyph"/> class.
		/// </summary>
		/// <param name="chainName">Name of the chain.</param>
		internal ChainGlyph(string chainName)
			: base(Name, chainName) {
			Contract.Requires(ChainRules.NameIsValid(chainName));
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = evaluatingInvariant;
			evaluatingInvariant = true;
			evaluatingInvariant = wasEvaluatingInvariant;
			InvariantMethod();
		}
	}
}
