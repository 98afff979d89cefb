/*
 * Enumerator that is always empty: MoveNext always returns false, both Current getters throw
 * InvalidOperationException, and Reset and Dispose do nothing. Contract.Assume(false) tells the
 * static checker that the getters are not meant to be reached.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    internal sealed class ItemsNotSupportedEnumerator<T>
        : Singleton<ItemsNotSupportedEnumerator<T>>, IEnumerator<T>
    {
        public T Current
        {
            get
            {
                Contract.Assume(false);
                throw new InvalidOperationException(
                            Resources.Resources.EmptyEnumerator_EnumeratorHasNoItems);
            }
        }

        public void Dispose()
        {
        }

        object IEnumerator.Current
        {
            get
            {
                Contract.Assume(false);
                throw new InvalidOperationException(
                            Resources.Resources.EmptyEnumerator_EnumeratorHasNoItems);
            }
        }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
        }
    }
}
