using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SelreNor.Raise.ObjectModel
{
    /// <summary>
    /// Represents a base class for strongly typed not-null collections provided in this namespace.
    /// </summary>
    /// <typeparam name="T">Collection item type.</typeparam>
    [Serializable]
    public abstract class NotNullCollection<T> : Collection<T>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotNullCollection{T}"/> class.
        /// </summary>
        protected NotNullCollection() : base() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="NotNullCollection{T}"/> class as a wrapper.
        /// </summary>
        protected NotNullCollection(IList<T> list) : base(list) {}

        /// <summary>
        /// Inserts an element into the collection at the specified index. Throws an exception if
        /// the item is <c>null</c>.
        /// </summary>
        protected override void InsertItem(int index, T item)
        {
            // For a non-nullable value type T this test is never true, so the guard only applies
            // to reference and nullable types.
            if(item == null)
                throw new ArgumentException("Cannot insert null item.", "item");

            // The base Collection also raises this check for Add and Insert, because both of those
            // route through InsertItem.
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the element in the collection at the specified index with an item. Throws
        /// an exception if the item is <c>null</c>.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            // Indexer assignment routes through SetItem, so the same non-null rule holds on
            // replacement as on insertion.
            if(item == null)
                throw new ArgumentException("Cannot set null item.", "item");

            base.SetItem(index, item);
        }
    }
}
