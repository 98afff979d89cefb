/*
 * Permanently empty, read-only IList<T> shared through a singleton. Queries report no items and
 * every mutating call throws NotSupportedException, so one instance can serve wherever an empty
 * list that refuses changes is needed.
 */
using System;
using System.Collections.Generic;


namespace Ralsavel.ObjectModel
{
    sealed class ItemsNotSupportedList<T> : Singleton<ItemsNotSupportedList<T>>, IList<T>
    {
        /// <summary>
        /// Private, so no outside code can create further instances with new.
        /// </summary>
        private ItemsNotSupportedList() { }


        #region IList<T> Members

        public int IndexOf(T item)
        {
            // Nothing is ever present, so every lookup reports "not found".
            return -1;
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both getter and setter throw NotSupportedException for every index, including ones that
        /// are merely out of range, rather than ArgumentOutOfRangeException.
        /// </summary>
        public T this[int index]
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        #endregion
        #region ICollection<T> Members

        public void Add(T item)
        {
            throw new NotSupportedException();
        }

        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(T item)
        {
            return false;
        }

        /// <summary>
        /// With no items there is nothing to copy, so the target array is left untouched and the
        /// arguments are not checked.
        /// </summary>
        public void CopyTo(T[] array, int arrayIndex)
        {
        }

        public int Count
        {
            get { return 0; }
        }

        public bool IsReadOnly
        {
            // Reports read-only, so callers that honour ICollection<T>.IsReadOnly can avoid the
            // throwing members.
            get { return true; }
        }

        public bool Remove(T item)
        {
            throw new NotSupportedException();
        }

        #endregion
        #region IEnumerable<T> Members

        public IEnumerator<T> GetEnumerator()
        {
            return Singleton<ItemsNotSupportedEnumerator<T>>.Instance;
        }

        #endregion
        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
