using System;
using System.Collections.ObjectModel;

namespace SelreNor.Raise.ObjectModel
{
    /// <summary>
    /// Represents a base class for strongly typed not-null keyed collections provided in this namespace.
    /// </summary>
    /// <typeparam name="TKey">Type of keys in collection.</typeparam>
    /// <typeparam name="TValue">Type of values in collection.</typeparam>
    [Serializable]
    public abstract class NotNullKeyedCollection<TKey, TValue> : KeyedCollection<TKey, TValue>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NotNullKeyedCollection{TKey, TValue}"/> class.
        /// </summary>
        protected NotNullKeyedCollection() : base() {}

        /// <summary>
        /// Inserts an element into the collection at the specified index. Throws an exception if
        /// the value is <c>null</c>.
        /// </summary>
        protected override void InsertItem(int index, TValue item)
        {
            // As in NotNullCollection, a null value is rejected before the base class can extract
            // a key from it.
            if(item == null)
                throw new ArgumentException("Cannot insert null value.", "item");

            // The base class extracts the key and adds it to the lookup here, so a duplicate key
            // throws at this point.
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the element in the collection at the specified index with a value. Throws
        /// an exception if the value is <c>null</c>.
        /// </summary>
        protected override void SetItem(int index, TValue item)
        {
            // Replacement follows the same non-null rule as insertion.
            if(item == null)
                throw new ArgumentException("Cannot set null value.", "item");

            // The base class updates the key lookup whenever the replaced item's key changes.
            base.SetItem(index, item);
        }
    }
}
