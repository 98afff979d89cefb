namespace Ralsavel.ObjectModel
{
    using Ralsavel.Resources;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Represents a collection of objects that are grouped into sets and that can be individually accessed by key and by index.
    /// </summary>
    /// <typeparam name="TKey">The type represents keys of type based on the type of the item implementation of the IStrategy interface.</typeparam>
    /// <typeparam name="TItem">The type of elements in the collection based on the type of the item implementation of the IStrategy interface.</typeparam>
    [Serializable()]
    public abstract class ObjectKeyedCollection<TKey, TItem> : KeyedCollection<TKey, TItem>
    {
        #region Properties

        /// <summary>
        /// Counts insertions over the collection's lifetime. InsertItem raises it, but RemoveItem
        /// and ClearItems do not lower it, so it can exceed Count.
        /// </summary>
        protected int IncludeCounter { get; private set; }

        /// <summary>
        /// True only while the constructor performs its initial fill. CheckReadOnly passes it to
        /// the helper together with IsReadOnly.
        /// </summary>
        protected bool IsInitializing { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the collection is read-only.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks whether the collection can be modified.
        /// </summary>
        protected void CheckReadOnly() => ObjectCollectionHelper.CheckReadOnly<TItem>(IsReadOnly, IsInitializing);

        /// <summary>
        /// Lets derived types run an action through the helper with read and write access to
        /// IsInitializing.
        /// </summary>
        protected void Initialize(ObjectCollectionInitializeAction action)
            => ObjectCollectionHelper.Initialize(
                action,
                () => IsInitializing,
                isInitializing => IsInitializing = isInitializing);

        /// <summary>
        /// Checks that specified items does not preclude to add into this collection.
        /// </summary>
        /// <param name="items">The items.</param>
        protected virtual void CheckItems(IEnumerable<TItem> items) { }

        #endregion

        #region Create methods

        /// <summary>
        /// The fill runs inside this base constructor, so an overriding GetKeyForItem is called
        /// before the derived constructor body. It must not rely on state that body sets.
        /// </summary>
        protected ObjectKeyedCollection(IEnumerable<TItem> items = null, bool isReadOnly = false)
        {
            IsReadOnly = isReadOnly;

            // IsReadOnly is already set here, and IsInitializing brackets the fill. A throwing
            // AddRange fails construction altogether.
            IsInitializing = true;
            AddRange(items);
            IsInitializing = false;
        }

        #endregion

        #region ObjectCollection members

        /// <summary>
        /// Adds the specified collection of items to the collection.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only, or a null argument is specified, or the collection is empty.
        /// </exception>
        /// <returns>The count of items that included in the collection.</returns>
        public int AddRange(IEnumerable<TItem> items)
        {
            CheckReadOnly();

            // Each item goes through KeyedCollection.Add and so through InsertItem. An item whose
            // key is already present makes the base throw ArgumentException partway through the
            // range.
            return ObjectCollectionHelper.AddRange(
                items,
                CheckItems,
                base.Add,
                () => IncludeCounter,
                includeCounter => IncludeCounter = includeCounter);
        }

        /// <summary>
        /// Adds the specified collection of items to the collection.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only, or a null argument is specified, or the collection is empty.
        /// </exception>
        /// <returns>The count of items that included in the collection.</returns>
        public int AddRange(params TItem[] items) => AddRange((IEnumerable<TItem>)items);

        /// <summary>
        /// Determines if the collection contains all of the specified items.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns><c>true</c> if all items are contained in the collection; otherwise, <c>false</c>.</returns>
        public bool ContainsAll(IEnumerable<TItem> items) => ObjectCollectionHelper.ContainsAll(items, Contains);

        /// <summary>
        /// Determines if the collection contains any of the specified items.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns><c>true</c> if any item is contained in the collection; otherwise, <c>false</c>.</returns>
        public bool ContainsAny(IEnumerable<TItem> items) => ObjectCollectionHelper.ContainsAny(items, Contains);

        #endregion

        #region Collection<T> members

        /// <summary>
        /// Removes all elements from the collection.
        /// </summary>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.
        /// </exception>
        protected override void ClearItems()
        {
            CheckReadOnly();

            base.ClearItems();
        }

        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert. The value can be null for reference types.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.
        /// </exception>
        protected override void InsertItem(int index, TItem item)
        {
            CheckReadOnly();

            // The counter is raised before the base insert, which is also where the item's key is
            // added to the lookup.
            ++IncludeCounter;
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Removes the element at the specified index of the collection.
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.
        /// </exception>
        protected override void RemoveItem(int index)
        {
            CheckReadOnly();

            base.RemoveItem(index);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index. The value can be null for reference types.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.
        /// </exception>
        protected override void SetItem(int index, TItem item)
        {
            CheckReadOnly();

            base.SetItem(index, item);
        }

        #endregion
    }

    /// <summary>
    /// Represents a static generic collection of strategies that can be individually accessed by name.
    /// </summary>
    /// <typeparam name="T">The type of elements that implemented <see cref="IStrategy"/> this collection.</typeparam>
    [Serializable()]
    public class StrategyCollection<T> : ObjectKeyedCollection<string, T>
        where T: IStrategy
    {
        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="StrategyCollection{T}"/> class.
        /// </summary>
        public StrategyCollection(IEnumerable<T> items = null, bool isReadOnly = false)
            : base(items, isReadOnly) { }

        #endregion

        #region Public methods

        /// <summary>
        /// Gets a read-only copy of this collection, or this instance if it is already read-only.
        /// </summary>
        public StrategyCollection<T> AsReadOnly() => IsReadOnly ? this : new StrategyCollection<T>(this, true);

        #endregion

        #region KeyedCollection<string, T> members

        /// <summary>
        /// When implemented in a derived class, extracts the key from the specified element.
        /// </summary>
        /// <param name="item">The element from which to extract the key.</param>
        /// <returns>The key for the specified element.</returns>
        protected override string GetKeyForItem(T item) => item.Name;

        #endregion
    }
}
