namespace Ralsavel.ObjectModel
{
    using Ralsavel.Resources;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Represents a variable size last-in-first-out (LIFO) collection of object.
    /// </summary>
    /// <typeparam name="T">The type of elements in the stack.</typeparam>
    [Serializable()]
    public class ObjectStack<T> : IEnumerable<T>, ICollection
    {
        #region Fields & attributes

        /// <summary>
        /// Created at declaration so that it exists before the constructor's initial fill. Its top
        /// is the most recently pushed item, and enumeration and CopyTo both start from the top.
        /// </summary>
        private Stack<T> items = new Stack<T>();

        #endregion

        #region Properties

        /// <summary>
        /// Raised by PushItem for every push. Pops and Clear never lower it, so it counts pushes
        /// rather than current items.
        /// </summary>
        protected int IncludeCounter { get; private set; }

        /// <summary>
        /// True only while the constructor performs its initial fill. CheckReadOnly passes it to
        /// the helper together with IsReadOnly.
        /// </summary>
        protected bool IsInitializing { get; private set; }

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
        /// Initializes a new instance of the <see cref="ObjectStack{T}"/> class.
        /// </summary>
        /// <param name="items">
        /// The collection of items to add.
        /// </param>
        /// <param name="isReadOnly">
        /// The value indicating whether this instance is read-only.
        /// </param>
        public ObjectStack(IEnumerable<T> items = null, bool isReadOnly = false)
        {
            IsReadOnly = isReadOnly;

            // IsReadOnly is set first, and the fill is bracketed by IsInitializing. Construction
            // fails outright if AddRange throws.
            IsInitializing = true;
            AddRange(items);
            IsInitializing = false;
        }

        #endregion

        #region ObjectStack<T> members

        /// <summary>
        /// Pushes the specified object onto the top of the stack.
        /// </summary>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only, or stored empty value.
        /// </exception>
        public void Add(T item)
        {
            CheckReadOnly();

            // A null item is refused with ArgumentNullException, not an RalsavelException, and only
            // after the read-only check has passed.
            if (ReferenceEquals(item, null))
                throw new ArgumentNullException(nameof(item));

            // PushItem is virtual. An override takes over the push, the counter update and the
            // LastItem tracking together.
            PushItem(item);
        }

        /// <summary>
        /// Validates and removes the specified last count of objects from the collection.
        /// </summary>
        /// <returns>
        /// The oldest removed object from the stack or the default value of <see cref="T"/> if the stack is empty.
        /// </returns>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.<br />
        /// At the same time, an <see cref="ArgumentOutOfRangeException"/> is thrown if count is less than zero or greater then <see cref="Count"/>.
        /// </exception>
        public T RemoveLast(int count = 1)
        {
            // The read-only check comes before the range check.
            CheckReadOnly();

            // The range is validated before anything is popped, so an invalid count removes
            // nothing.
            if ((count < 0) || (count > Count))
                throw new ArgumentOutOfRangeException(nameof(count));

            // A count of zero removes nothing, returns the default value and leaves LastItem as it
            // was.
            if (count == 0)
                return default(T);

            // Each pop overwrites result, so the value returned is the last one popped, which is
            // the oldest of the removed items. Example: after pushing 1, 2, 3, RemoveLast(2) pops
            // 3 then 2, returns 2, and leaves LastItem at 1.
            var result = PopItem();

            --count;

            for (var i = 0; i < count; i++)
                result = PopItem();

            return result;
        }

        /// <summary>
        /// Removes all elements from the stack.
        /// </summary>
        /// <exception cref="RalsavelException">
        /// An <see cref="RalsavelException"/> is thrown if the collection is read-only.
        /// </exception>
        public void Clear()
        {
            // ClearItems has no read-only check of its own, so the check must happen here first.
            CheckReadOnly();

            ClearItems();
        }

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

            // Passes Add rather than PushItem, so every item is null-checked. Items are pushed in
            // enumeration order, and the last one ends up on top as LastItem.
            return ObjectCollectionHelper.AddRange(
                items,
                CheckItems,
                Add,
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

        #endregion

        #region IEnumerable<T> members

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        public IEnumerator<T> GetEnumerator() => items.GetEnumerator();

        #endregion

        #region IEnumerable members

        /// <summary>
        /// Gets the number of items contained in the collection.
        /// </summary>
        /// <returns>Gets the number of items contained in the <see cref="ObjectStack{T}"/>.</returns>
        public int Count => items.Count;

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        #endregion

        #region ICollection members

        /// <summary>
        /// Forwards to the protected CopyTo, which copies from the top of the stack downward.
        /// </summary>
        void ICollection.CopyTo(Array array, int index) => CopyTo(array, index);

        /// <summary>
        /// Returns a value in order to determines whether the collection is thread safe.
        /// </summary>
        bool ICollection.IsSynchronized => IsSynchronized;

        /// <summary>
        /// Gets the root object.
        /// </summary>
        object ICollection.SyncRoot => SyncRoot;

        /// <summary>
        /// Copies the elements of the stack to the specified array, starting at the specified index.
        /// </summary>
        protected void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);

        /// <summary>
        /// Returns a value in order to determines whether this collection is thread safe.
        /// </summary>
        /// <returns>
        /// Gets a value indicating whether access to the <see cref="ObjectStack{T}"/> is synchronized (thread safe).
        /// </returns>
        protected bool IsSynchronized => ((ICollection)items).IsSynchronized;

        /// <summary>
        /// Gets the root object.
        /// </summary>
        /// <returns>
        /// Gets an object that can be used to synchronize access to the <see cref="ObjectStack{T}"/>.
        /// </returns>
        protected object SyncRoot => ((ICollection)items).SyncRoot;

        #endregion

        #region Virtual methods

        protected virtual void PushItem(T item)
        {
            // Push, count, then track: LastItem always mirrors the item just placed on top.
            items.Push(item);

            ++IncludeCounter;

            LastItem = item;
        }

        /// <summary>
        /// Removes and returns the object at the top of the stack.
        /// </summary>
        /// <returns>
        /// The object removed from the top of the stack. -or-
        /// The default value type of item <see cref="T"/> if <see cref="Count"/> is zero.
        /// </returns>
        protected virtual T PopItem()
        {
            // Takes the top item. LastItem then follows the new top, or becomes the default value
            // once the stack is empty.
            var result = items.Pop();

            LastItem = (items.Count <= 0) ? default(T) : items.Peek();

            return result;
        }

        /// <summary>
        /// Removes all objects from the collection.
        /// </summary>
        protected virtual void ClearItems()
        {
            items.Clear();
            // LastItem is reset together with the contents. IncludeCounter is not reset.
            LastItem = default(T);
        }

        #endregion

        #region IReadOnly members

        /// <summary>
        /// Returns a value in order to determines whether this collection is read-only.
        /// </summary>
        /// <returns>
        /// Gets a value indicating whether the <see cref="ObjectStack{T}"/> is read-only.
        /// </returns>
        public bool IsReadOnly { get; private set; }

        #endregion

        #region IObjectStack members

        /// <summary>
        /// Returns the last pushed object into the stack.
        /// </summary>
        public T LastItem { get; private set; }

        #endregion
    }
}
