/*
 * Stores chain states keyed by their Name, so lookups by chain name go through the keyed indexer,
 * and the base collection rejects a second state with a name already present. GetEnumerable hands
 * out a wrapper that only enumerates, so callers can iterate without holding a reference they
 * could use to add or remove states.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Raise.Language.RStates.Internal {
	/// <summary>
	/// Keyed chain container state collection.
	/// </summary>
	/// <typeparam name="T">Type of <see cref="T:ChainContainerState"/>.</typeparam>
	internal sealed class ChainContainerStateCollection<T> : KeyedCollection<string, T>
		where T : ChainContainerState {
		/// <summary>
		/// Initializes a new instance of the <see cref="T:ChainContainerStateCollection"/> class.
		/// </summary>
		public ChainContainerStateCollection() {}

		/// <summary>
		/// Each enumeration reads the live collection, so states added later show up.
		/// </summary>
		private sealed class enumerable : IEnumerable<T> {
			private readonly ChainContainerStateCollection<T> container;

			public enumerable(ChainContainerStateCollection<T> container) {
				this.container = container;
			}

			public IEnumerator<T> GetEnumerator() {
				IEnumerator<T> result = container.GetEnumerator(); Contract.Ensures(result != null); return result;
			}

			IEnumerator IEnumerable.GetEnumerator() {
				IEnumerator result = GetEnumerator(); Contract.Ensures(result != null); return result;
			}
		}

		public IEnumerable<T> GetEnumerable() {
			IEnumerable<T> result = new enumerable(this); Contract.Ensures(result != null); return result;
		}

		protected override string GetKeyForItem(T item) {
			return item.Name;
		}
	}
}
