/*
 * Collection wrapper in which every insert, replace, removal and clear first passes CheckReadOnly,
 * and every new item passes the CheckItems hook before it is stored. Subclasses override
 * CheckItems and throw to reject items; the default accepts everything. AddRange validates the
 * whole batch up front and then inserts past the per-item checks.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsavel.Resources;

namespace Ralsavel.ObjectModel
{
    [Serializable]
    public class ObjectCollection<T> : Collection<T>
    {
        protected int IncludeCounter { get; private set; }
        protected bool IsInitializing { get; private set; }
        protected void CheckReadOnly()
        {
            if (IsReadOnly)
            {
                throw new NotSupportedException(
                    RalsavelBaseException.GetMessage(RalsavelBaseException.CollectionIsReadOnly));
            }
        }

        protected void Initialize(ObjectCollectionInitializeAction action) {}

        protected virtual void CheckItems(IEnumerable<T> items) {}

        /// <summary>
        /// The setter is private, so only this class can change it.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        public int AddRange(IEnumerable<T> items)
        {
            CheckReadOnly();

            // Copying first enumerates the input once and lets CheckItems see the whole batch; if
            // it throws, nothing has been added.
            var newItems = new List<T>(items);
            CheckItems(newItems);

            foreach (var item in newItems)
                base.InsertItem(Count, item);

            return newItems.Count;
        }

        public int AddRange(params T[] items)
        {
            // The cast selects the IEnumerable overload; without it the array would bind back to
            // this params overload and recurse.
            return AddRange((IEnumerable<T>)items);
        }

        /// <summary>
        /// An empty input gives true; each item costs a linear Contains scan.
        /// </summary>
        public bool ContainsAll(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                if (!Contains(item))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// An empty input gives false.
        /// </summary>
        public bool ContainsAny(IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                if (Contains(item))
                    return true;
            }

            return false;
        }

        public ReadOnlyCollection<T> AsReadOnly()
        {
            // A view over this collection, so later changes show through it.
            return new ReadOnlyCollection<T>(this);
        }

        protected override void ClearItems()
        {
            CheckReadOnly();
            base.ClearItems();
        }

        protected override void InsertItem(int index, T item)
        {
            CheckReadOnly();
            CheckItems(new[] { item });
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckReadOnly();
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, T item)
        {
            CheckReadOnly();
            CheckItems(new[] { item });
            base.SetItem(index, item);
        }
    }
}
