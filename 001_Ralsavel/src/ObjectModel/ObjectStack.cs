/*
 * Declares a serializable stack of T with a read-only flag, an initializing flag, an include
 * counter, a last-item property and group operations. It is exposed as IEnumerable<T> and as the
 * non-generic ICollection. The protected virtual PushItem, PopItem, ClearItems and CheckItems are
 * the points derived types can override, and the public Add, RemoveLast, Clear and AddRange sit
 * above them. As written, members with bodies return their type's default value or take no action,
 * apart from the four private accessors at the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.ObjectModel
    {
    /// <summary>
    /// Object stack.
    /// </summary>
    /// <typeparam name="T">
    /// Type of objects contained in the stack.
    /// </typeparam>
    [Serializable]
    public class ObjectStack<T> : IEnumerable<T>, ICollection
        {
        #region FIELDS

        /// <summary>
        /// Not readonly, so it can be replaced after construction.
        /// </summary>
        private Stack<T> items;

        #endregion /* FIELDS */



        #region PROPERTIES

        /// <summary>
        /// Both properties have private setters, so only ObjectStack's own code can change them;
        /// the private get and set methods at the end of the class do so.
        /// </summary>
        protected int IncludeCounter { get; private set; }

        protected bool IsInitializing { get; private set; }

        #endregion /* PROPERTIES */



        #region INITIALIZING METHODS

        /// <summary>
        /// Protected, parameterless counterpart of ObjectCollectionHelper.CheckReadOnly&lt;T&gt;,
        /// which takes the read-only and initializing flags as arguments.
        /// </summary>
        protected void CheckReadOnly()
            {
            }

        protected void Initialize(ObjectCollectionInitializeAction action)
            {
            }

        #endregion /* INITIALIZING METHODS */



        #region MANIPULATE METHODS

        protected virtual void CheckItems(IEnumerable<T> items)
            {
            }

        protected virtual void PushItem(T item)
            {
            }

        protected virtual T PopItem()
            {
            T result;
            result = default(T);
            return result;
            }

        protected virtual void ClearItems()
            {
            }

        /// <summary>
        /// This CopyTo and the protected IsSynchronized and SyncRoot share names with the explicit
        /// ICollection members below but are separate members. The explicit ones have bodies of
        /// their own and do not call these.
        /// </summary>
        protected void CopyTo(Array array, int index)
            {
            }

        #endregion /* MANIPULATE METHODS */



        #region PROPERTIES

        protected bool IsSynchronized
            {
            get
                {
                bool value;
                value = false;
                return value;
                }
            }

        protected Object SyncRoot
            {
            get
                {
                Object value;
                value = null;
                return value;
                }
            }

        #endregion /* PROPERTIES */



        #region PUBLIC PROPERTIES

        /// <summary>
        /// Private setter, so only code inside ObjectStack can change it.
        /// </summary>
        public bool IsReadOnly { get; private set; }

        public T LastItem { get; private set; }

        /// <summary>
        /// Also serves as ICollection.Count, which is not implemented explicitly; returns 0 as
        /// written.
        /// </summary>
        public int Count
            {
            get
                {
                int value;
                value = 0;
                return value;
                }
            }

        #endregion /* PUBLIC PROPERTIES */



        #region CONSTRUCTORS

        /// <summary>
        /// Both parameters are optional: new ObjectStack&lt;int&gt;() passes null for items and
        /// false for isReadOnly.
        /// </summary>
        public ObjectStack(IEnumerable<T> items = null, bool isReadOnly = false)
            {
            }

        #endregion /* CONSTRUCTORS */



        #region QUEUE METHODS

        public void Add(T item)
            {
            }

        /// <summary>
        /// count defaults to 1, so RemoveLast() is the same call as RemoveLast(1). As written it
        /// returns default(T), for example 0 for int or null for a class type.
        /// </summary>
        public T RemoveLast(int count = 1)
            {
            T result;
            result = default(T);
            return result;
            }

        public void Clear()
            {
            }

        #region GROUP METHODS

        /// <summary>
        /// An argument of type T[] binds to the params overload below, because an identity
        /// conversion beats the conversion to IEnumerable&lt;T&gt;. AddRange(1, 2, 3) on an
        /// ObjectStack&lt;int&gt; also goes there, as a three-element array.
        /// </summary>
        public int AddRange(IEnumerable<T> items)
            {
            int result;
            result = 0;
            return result;
            }

        public int AddRange(params T[] items)
            {
            int result;
            result = 0;
            return result;
            }

        /// <summary>
        /// ContainsAll and ContainsAny mirror the helpers of the same names in
        /// ObjectCollectionHelper. As written, both return false for every input, an empty sequence
        /// included.
        /// </summary>
        public bool ContainsAll(IEnumerable<T> items)
            {
            bool result;
            result = false;
            return result;
            }

        public bool ContainsAny(IEnumerable<T> items)
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* GROUP METHODS */

        #endregion /* QUEUE METHODS */



        #region IEnumerable Members

        public IEnumerator<T> GetEnumerator()
            {
            IEnumerator<T> result;
            result = null;
            return result;
            }

        IEnumerator IEnumerable.GetEnumerator()
            {
            IEnumerator result;
            result = null;
            return result;
            }

        #endregion /* IEnumerable Members */



        #region ICollection Members

        void ICollection.CopyTo(Array array, int index)
            {
            }

        bool ICollection.IsSynchronized
            {
            get
                {
                bool value;
                value = false;
                return value;
                }
            }

        object ICollection.SyncRoot
            {
            get
                {
                object value;
                value = null;
                return value;
                }
            }

        #endregion /* ICollection Members */
        
        #region UNUSED

        /// <summary>
        /// These four wrap the privately set properties in methods, which can be turned into
        /// delegates where a property cannot.
        /// </summary>
        private bool getIsInitializing()
            {
            return IsInitializing;
            }

        private void setIsInitializing(bool isInitializing)
            {
            IsInitializing = isInitializing;
            }


        private int getIncludeCounter()
            {
            return IncludeCounter;
            }

        private void setIncludeCounter(int includeCounter)
            {
            IncludeCounter = includeCounter;
            }

        #endregion /* UNUSED */
        }
    }
