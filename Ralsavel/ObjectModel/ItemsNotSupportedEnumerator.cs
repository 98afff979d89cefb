/*
 * Enumerates no items: MoveNext always reports false, both Current properties return default or
 * null, Dispose does nothing, and Reset throws NotSupportedException.
 */
using System;

namespace Ralsavel.ObjectModel
{
    internal sealed class ItemsNotSupportedEnumerator<T> : Singleton<ItemsNotSupportedEnumerator<T>>, System.Collections.Generic.IEnumerator<T>
    {
        /// <summary>
        /// Private, so code outside this class cannot create instances with new.
        /// </summary>
        private ItemsNotSupportedEnumerator() { }

        public T Current { get { return default(T); } }

        public void Dispose()
        { }

        object System.Collections.IEnumerator.Current { get { return null; } }

        public bool MoveNext()
        {
            return false;
        }

        public void Reset()
        {
            throw new NotSupportedException();
        }
    }
}
