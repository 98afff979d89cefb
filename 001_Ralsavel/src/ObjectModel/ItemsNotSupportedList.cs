/*
 * Read-only list that is always empty. Queries give empty answers: IndexOf returns -1, Contains
 * returns false and Count returns 0. Clear and CopyTo do nothing, while every method that would
 * add, replace or remove an item, and the indexer, throw InvalidOperationException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    internal sealed class ItemsNotSupportedList<T>
        : Singleton<ItemsNotSupportedList<T>>, IList<T>
    {
        public int IndexOf(T item)
        {
            return -1;
        }

        public void Insert(int index, T item)
        {
            Contract.Assume(false);
            throw new InvalidOperationException(
                Resources.Resources.EmptyList_ListHasNoItems);
        }

        public void RemoveAt(int index)
        {
            Contract.Assume(false);
            throw new InvalidOperationException(
                Resources.Resources.EmptyList_ListHasNoItems);
        }

        public T this[int index]
        {
            get
            {
                Contract.Assume(false);
                throw new InvalidOperationException(
                    Resources.Resources.EmptyList_ListHasNoItems);
            }
            set
            {
                Contract.Assume(false);
                throw new InvalidOperationException(
                    Resources.Resources.EmptyList_ListHasNoItems);
            }
        }

        public void Add(T item)
        {
            Contract.Assume(false);
            throw new InvalidOperationException(
                Resources.Resources.EmptyList_ListHasNoItems);
        }

        /// <summary>
        /// Nothing to remove, so clearing succeeds silently instead of throwing like the other
        /// mutators.
        /// </summary>
        public void Clear()
        {
        }

        public bool Contains(T item)
        {
            return false;
        }

        /// <summary>
        /// Copies nothing and returns, since the list has no items to copy.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        public int Count
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Reports read-only so callers that check this flag skip the throwing mutators.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool Remove(T item)
        {
            Contract.Assume(false);
            throw new InvalidOperationException(
                Resources.Resources.EmptyList_ListHasNoItems);
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Each call returns a new empty enumerator, so enumerating this list always ends at
            // once.
            return new ItemsNotSupportedEnumerator<T>();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
