/*
 * Keeps an ObjectCollection free of duplicates by calling Contains before every insert or replace
 * and throwing ArgumentException when the item is already present.
 */
using System;

namespace Ralsavel.ObjectModel
{
    public class UniqueObjectCollection<T> : ObjectCollection<T>
    {
        private void throwItemExists(String itemString)
        {
            throw new ArgumentException(itemString + " already exists in this collection.");
        }

        protected override void InsertItem(int index, T item)
        {
            if (Contains(item))
                throwItemExists("Insert item");

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Contains scans the whole collection, so setting an index to the item it already holds
        /// also throws.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            if (Contains(item))
                throwItemExists("Set item");

            base.SetItem(index, item);
        }
    }
}
