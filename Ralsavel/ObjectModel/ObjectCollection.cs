namespace Ralsavel.ObjectModel
{
    using Ralsavel.Resources;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    /// <summary>
    /// Represents a generic collection of objects that can be individually accessed by index and can be read-only.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    [Serializable()]
    public class ObjectCollection<T> : Collection<T>
    {
        #region Properties

        /// <summary>
        /// Counts insertions over the collection's lifetime. InsertItem raises it, but RemoveItem
        /// and ClearItems leave it alone, so it can exceed Count. AddRange reads and writes it
        /// through the delegates it hands to the helper.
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
        protected void CheckReadOnly() => ObjectCollectionHelper.CheckReadOnly<T>(IsReadOnly, IsInitializing);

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
        protected virtual void CheckItems(IEnumerable<T> items) { }

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectCollection{T}"/> class.
        /// </summary>
        /// <param name="items">
        /// The collection of items to add.
        /// </param>
        /// <param name="isReadOnly">
        /// The value indicating whether this instance is read-only.
        /// </param>
        public ObjectCollection(IEnumerable<T> items = null, bool isReadOnly = false)
        {
            // IsReadOnly is assigned before the fill, so both flags are already set when the
            // initial items are added.
            IsReadOnly = isReadOnly;

            // The initial fill is bracketed by IsInitializing. If AddRange throws, the constructor
            // fails and no instance exists with the flag left raised.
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
        public int AddRange(IEnumerable<T> items)
        {
            CheckReadOnly();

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
        public int AddRange(params T[] items) => AddRange((IEnumerable<T>)items);

        /// <summary>
        /// Determines if the collection contains all of the specified items.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns><c>true</c> if all items are contained in the collection; otherwise, <c>false</c>.</returns>
        public bool ContainsAll(IEnumerable<T> items) => ObjectCollectionHelper.ContainsAll(items, Contains);

        /// <summary>
        /// Determines if the collection contains any of the specified items.
        /// </summary>
        /// <param name="items">The collection of items.</param>
        /// <returns><c>true</c> if any item is contained in the collection; otherwise, <c>false</c>.</returns>
        public bool ContainsAny(IEnumerable<T> items) => ObjectCollectionHelper.ContainsAny(items, Contains);

        /// <summary>
        /// Creates a <see cref="System.Collections.ObjectModel.ReadOnlyCollection{T}"/> wrapper for the current instance.
        /// </summary>
        /// <returns>A <see cref="System.Collections.ObjectModel.ReadOnlyCollection{T}"/> wrapper for the current instance.</returns>
        public ReadOnlyCollection<T> AsReadOnly() => new ReadOnlyCollection<T>(this);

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
        protected override void InsertItem(int index, T item)
        {
            CheckReadOnly();

            // Collection<T>.Add also ends here, so every item added through AddRange is counted as
            // well.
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
        protected override void SetItem(int index, T item)
        {
            CheckReadOnly();

            base.SetItem(index, item);
        }

        #endregion
    }

    /// <summary>
    /// Represents a generic object collection that consumed the uniqueness for objects.
    /// </summary>
    /// <typeparam name="T">The type of elements in the collection.</typeparam>
    public class UniqueObjectCollection<T> : ObjectCollection<T>
    {
        #region Methods

        /// <summary>
        /// Throws only when DontThrowOnDuplicates is false. Otherwise it returns, and the caller
        /// leaves the collection unchanged.
        /// </summary>
        private void throwItemExists(string itemString)
        {
            if (!DontThrowOnDuplicates)
                throw new RalsavelBaseException("InsertingNotUniqueItem", string.Format("Объект \"{0}\" уже содержится в коллекции.", itemString));
        }

        #endregion

        #region Properties

        /// <summary>
        /// Assigned before the constructor's initial fill, so duplicates among the constructor's
        /// items are skipped too when it is true.
        /// </summary>
        protected bool DontThrowOnDuplicates { get; private set; }

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="UniqueObjectCollection{T}"/> class.
        /// </summary>
        /// <param name="items">
        /// The collection of items to add.
        /// </param>
        /// <param name="isReadOnly">
        /// The value indicating whether this instance is read-only.
        /// </param>
        /// <param name="dontThrowOnDuplicates">
        /// The value indicating whether it does not sensitive on duplications. If <c>true</c> then exception is not thrown on adding duplications.
        /// </param>
        public UniqueObjectCollection(IEnumerable<T> items = null, bool isReadOnly = false, bool dontThrowOnDuplicates = false)
            : base(null, isReadOnly)
        {
            DontThrowOnDuplicates = dontThrowOnDuplicates;
            Initialize(() => AddRange(items));
        }

        #endregion

        #region Collection<T> members

        /// <summary>
        /// Inserts an element into the collection at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index at which item should be inserted.</param>
        /// <param name="item">The object to insert. The value can be null for reference types.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.<br />
        /// Also an <see cref="RalsavelException"/> is thrown if specified item already exists in this collection.
        /// </exception>
        protected override void InsertItem(int index, T item)
        {
            // The duplicate check runs before the base read-only check. When both would fail, the
            // duplicate error is the one reported.
            if (Contains(item))
            {
                throwItemExists(item.ToString());
                return;
            }

            base.InsertItem(index, item);
        }

        /// <summary>
        /// Replaces the element at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified index. The value can be null for reference types.</param>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.<br />
        /// Also an <see cref="RalsavelException"/> is thrown if specified item already exists in this collection.
        /// </exception>
        protected override void SetItem(int index, T item)
        {
            // An item found at the same index is being replaced by itself, and that is allowed.
            // Example: in [a, b, c], setting index 1 to b passes, but setting index 1 to c throws
            // because c already sits at index 2.
            var currentIndex = IndexOf(item);

            if ((currentIndex >= 0) && (currentIndex != index))
            {
                throwItemExists(item.ToString());
                return;
            }

            base.SetItem(index, item);
        }

        #endregion
    }
}
