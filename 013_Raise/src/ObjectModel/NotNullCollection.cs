namespace Raise.ObjectModel
{
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Represents a non-null collection.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Non-null collections are special kind of <see cref="Collection{T}" /> which does not allow
    /// <see langword="null" /> values for its items. This helps to perform more comprehensive code behaviors through
    /// code contracts.
    /// </para>
    /// </remarks>
    /// <typeparam name="T">The type of the items in the collection.</typeparam>
    [Serializable]
    public abstract class NotNullCollection<T> : Collection<T>
    {
        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item must be inserted.</param>
        /// <param name="item">The object to insert. The value can be <see langword="null" /> for reference
        /// types.</param>
        protected override void InsertItem(int index, T item) { }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index. The value
        /// can be <see langword="null" /> for reference types.</param>
        protected override void SetItem(int index, T item) { }
    }
}
