using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsavel.Resources;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Keyed counterpart of ObjectCollection with the same read-only guard and CheckItems hook on
    /// every change. The base KeyedCollection keeps the key lookup in step with the items and
    /// rejects a duplicate key with ArgumentException.
    /// </summary>
    [Serializable]
    public abstract class ObjectKeyedCollection<TKey, TItem>
        : KeyedCollection<TKey, TItem>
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

        protected virtual void CheckItems(IEnumerable<TItem> items) {}

        public bool IsReadOnly { get; private set; }

        public int AddRange(IEnumerable<TItem> items)
        {
            CheckReadOnly();

            // The batch is validated as a whole before insertion, but a duplicate key found by the
            // base partway through leaves the earlier items added.
            var newItems = new List<TItem>(items);
            CheckItems(newItems);

            foreach (var item in newItems)
                base.InsertItem(Count, item);

            return newItems.Count;
        }

        public int AddRange(params TItem[] items)
        {
            // The cast selects the IEnumerable overload instead of recursing into this one.
            return AddRange((IEnumerable<TItem>)items);
        }

        /// <summary>
        /// Contains here takes an item, so matching is by item equality rather than by key; an
        /// empty input gives true.
        /// </summary>
        public bool ContainsAll(IEnumerable<TItem> items)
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
        public bool ContainsAny(IEnumerable<TItem> items)
        {
            foreach (var item in items)
            {
                if (Contains(item))
                    return true;
            }

            return false;
        }

        protected override void ClearItems()
        {
            CheckReadOnly();
            base.ClearItems();
        }

        protected override void InsertItem(int index, TItem item)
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

        protected override void SetItem(int index, TItem item)
        {
            CheckReadOnly();
            CheckItems(new[] { item });
            base.SetItem(index, item);
        }
    }
}
