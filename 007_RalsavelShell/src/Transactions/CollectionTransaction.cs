/*
 * Abstract base for transactions whose subject is one item in a typed collection derived from
 * Collection<TItem>. The private helpers read ItemCollection into a local and add or remove Item
 * through that collection's own Add and Remove, so the collection's rules decide how duplicates
 * and lookups behave. Derived transactions supply type names through DefaultTypeName and
 * GetTypeName. The message override is sealed here, so no subclass can replace it.
 */
using System;
using System.Collections.Generic;
using Ralsavel.Common;

namespace Ralsavel.Shell.Transactions
{
    /// <summary>
    /// Represents item collection transaction
    /// </summary>
    public abstract partial class CollectionTransaction <TItem, TCollection> : Transaction
        where TItem : class
        where TCollection : System.Collections.ObjectModel.Collection<TItem>
    {
        #region Properties

        /// <summary>
        /// Gets default transaction subject type name
        /// </summary>
        protected virtual string DefaultTypeName
        {
            get { return default(string); }
        }

        #endregion

        #region Methods

        #region Protected methods

        /// <summary>
        /// Gets transaction subject type name
        /// </summary>
        protected virtual string GetTypeName()
        {
            return default(string);
        }

        protected void AddItem()
        {
        }

        protected void RemoveItem()
        {
        }

        protected sealed override string getMessage()
        {
            return default(string);
        }

        #endregion

        #region Private methods

        private void addToCollection()
        {
            TCollection collection = ItemCollection;
            collection.Add(Item);
        }

        private Boolean removeFromCollection()
        {
            TCollection collection = ItemCollection;
            // Collection<T>.Remove returns false and leaves the collection unchanged when the item
            // is absent.
            return collection.Remove(Item);
        }

        #endregion

        #endregion
    }
}
