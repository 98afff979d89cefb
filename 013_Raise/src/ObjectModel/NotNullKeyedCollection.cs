namespace Raise.ObjectModel
{
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Represents a non-null keyed collection.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Non-null collections are special kind of <see cref="KeyedCollection{TKey, TItem}" /> which does not allow
    /// <see langword="null" /> values for its items. This helps to perform more comprehensive code behaviors through
    /// code contracts.
    /// </para>
    /// </remarks>
    /// <typeparam name="TKey">The type of the key of this collection that's one of items.</typeparam>
    /// <typeparam name="TValue">The type of each item of the collection.</typeparam>
    [Serializable]
    public abstract class NotNullKeyedCollection<TKey, TValue> : KeyedCollection<TKey, TValue>
    {
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item must be inserted.</param>
        /// <param name="item">The object to insert. The value can be <see langword="null" /> for reference
        /// types.</param>
        protected override void InsertItem(int index, TValue item) { }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index. The value
        /// can be <see langword="null" /> for reference types.</param>
        protected override void SetItem(int index, TValue item) { }
    }
}
