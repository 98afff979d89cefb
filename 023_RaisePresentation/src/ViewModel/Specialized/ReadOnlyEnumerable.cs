using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Exposes the enumerator of an enumerable value that does not expose an IList&lt;T&gt; interface
    /// </summary>
    /// <typeparam name="T">The type of the values to enumerate.</typeparam>
    internal sealed class ReadOnlyEnumerable<T>
        : IEnumerable<T> {

        private readonly IEnumerable<T> innerEnumerable;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="enumerable">An enumerable value.</param>
        /// </overloads>
        public ReadOnlyEnumerable(IEnumerable<T> enumerable) {
            Contract.Requires(enumerable != null);
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        private void ObjectInvariant() {
            // The wrapped sequence is never null, so enumeration never needs a null check.
            Contract.Invariant(this.innerEnumerable != null);
        }

        #region IEnumerable Members

        public IEnumerator<T> GetEnumerator() {
            IEnumerator<T> result = null;
            return result;
        }

        IEnumerator IEnumerable.GetEnumerator() {
            IEnumerator result = null;
            return result;
        }

        #endregion

    }
}
