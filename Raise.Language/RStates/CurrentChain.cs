/*
 * Keeps exactly one CurrentChain state per allowed chain name; the static constructor creates them
 * all once and stores them in a collection keyed by name. Callers never construct instances. They
 * fetch one by name, take the default chain, enumerate them, or convert to and from PreviousChain
 * by name. Because each name maps to a single object, equality with Default is a reference check.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;
using Raise.Language.Model;
using Raise.Language.Rules;
using Raise.Language.RStates.Internal;
using Raise.Language;

namespace Raise.Language.RStates {
	public sealed class CurrentChain : ChainContainerState {
		private static readonly Raise.Language.RStates.Internal.ChainContainerStateCollection<CurrentChain>
			chainStates;

		private CurrentChain(string name)
			: base(name) {
			Contract.Requires(ChainRules.NameIsValid(name));
			bool wasEvaluatingInvariant;
			wasEvaluatingInvariant = this.evaluatingInvariant;
			this.evaluatingInvariant = true;
			this.evaluatingInvariant = wasEvaluatingInvariant;
			this.InvariantMethod();
		}

		[ContractInvariantMethod]
		protected override void InvariantMethod() {
			base.InvariantMethod();
			if ( ! this.evaluatingInvariant) {
				this.evaluatingInvariant = true;
				try {
				}
				finally {
					this.evaluatingInvariant = false;
				}
			}
		}

		/// <summary>
		/// Runs once before first use and creates the eight instances, A to H, in the order of the
		/// allowed name list, which is also the enumeration order.
		/// </summary>
		static CurrentChain() {
			chainStates =
				new Raise.Language.RStates.Internal.ChainContainerStateCollection<CurrentChain>();
			foreach (string allowedChainName in SharedChainData.AllowedChainNames) {
				Contract.Assume(ChainRules.NameIsValid(allowedChainName));
				CurrentChain chain = new CurrentChain(allowedChainName);
				chainStates.Add(chain);
			}
		}

		/// <summary>
		/// Gets the default <see cref="T:CurrentChain"/> instance.
		/// </summary>
		public static CurrentChain Default {
			get { CurrentChain result = Get(SharedChainData.DefaultChainName); Contract.Ensures(result != null); return result; }
		}

		/// <summary>
		/// Retrieves an already existing <see cref="T:CurrentChain"/> instance.
		/// </summary>
		/// <param name="name">The name of the chain.</param>
		/// <returns>
		/// The already existing <see cref="T:CurrentChain"/> instance.
		/// </returns>
		[Pure]
		public static CurrentChain Get(string name) {
			// The keyed indexer throws KeyNotFoundException for any name outside the allowed list,
			// for example the none chain name.
			CurrentChain result = chainStates[name]; Contract.Ensures(result != null); return result;
		}

		[Pure]
		public static IEnumerator<CurrentChain> GetEnumerator() {
			IEnumerator<CurrentChain> result = chainStates.GetEnumerator(); Contract.Ensures(result != null); return result;
		}

		[Pure]
		public static IEnumerable<CurrentChain> GetEnumerable() {
			IEnumerable<CurrentChain> result = chainStates.GetEnumerable(); Contract.Ensures(result != null); return result;
		}

		[Pure]
		public static CurrentChain FromPreviousChain(PreviousChain previousChain) {
			// Only the name is carried over, so this method and ToPreviousChain pair states that
			// share a chain name. A none previous chain is excluded, since Get only finds allowed
			// chain names.
			Contract.Requires(previousChain != null);
			Contract.Requires( ! previousChain.IsNone);
			CurrentChain result = Get(previousChain.Name); Contract.Ensures(result != null); return result;
		}

		protected override bool isDefault {
			get { bool result = object.ReferenceEquals(this, Default); return result; }
		}

		[Pure]
		public PreviousChain ToPreviousChain() {
			PreviousChain result = PreviousChain.Get(this.Name);
			Contract.Ensures(result != null);
			return result;
		}
	}
}
