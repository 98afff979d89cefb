/*
 * Wraps a sequence so that callers can only enumerate it and cannot cast it back to the inner
 * collection type. Both GetEnumerator methods forward to the wrapped sequence and make no copy, so
 * later changes to that collection show through.
 */
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    sealed class ReadOnlyEnumerable<T> : IEnumerable<T>
    {
        readonly IEnumerable<T> innerEnumerable;

        [ContractInvariantMethod]
        private void ObjectInvariant()
        { }

        public ReadOnlyEnumerable(IEnumerable<T> enumerable)
        {
            // Not checked for null; a null sequence fails only when enumeration starts.
            innerEnumerable = enumerable;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return innerEnumerable.GetEnumerator();
        }

        [ContractVerification(false)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return innerEnumerable.GetEnumerator();
        }
    }
}
