/*
 * Keyed collection whose every change (clear, insert, remove or replace) is first checked by a
 * FreezingAccessProvider supplied at construction. The check runs before the base collection is
 * touched, so a check that throws leaves the collection unchanged.
 */
using System;
using System.Collections.Generic;


namespace Ralsavel.ObjectModel
{
    [Serializable()]
    public abstract class FreezableAccessKeyedCollection<TKey, TItem> : ObjectKeyedCollection<TKey, TItem>
    {
        readonly FreezingAccessProvider accessProvider;


        protected FreezingAccessProvider AccessProvider
        {
            get { return accessProvider; }
        }


        /// <summary>
        /// Initial items go to the base constructor. The provider is required, and a null one
        /// throws ArgumentNullException.
        /// </summary>
        protected FreezableAccessKeyedCollection(FreezingAccessProvider accessProvider, IEnumerable<TItem> items = null)
            : base(items, false)
        {
            if (accessProvider == null)
            {
                throw new ArgumentNullException("accessProvider");
            }

            this.accessProvider = accessProvider;
        }


        protected override void ClearItems()
        {
            // Clearing counts as removal, so it is checked with the Removing kind rather than a
            // kind of its own.
            AccessProvider.CheckAccess(FreezingAccessType.Removing);
            base.ClearItems();
        }

        protected override void InsertItem(int index, TItem item)
        {
            AccessProvider.CheckAccess(FreezingAccessType.Addition);
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            AccessProvider.CheckAccess(FreezingAccessType.Removing);
            base.RemoveItem(index);
        }

        protected override void SetItem(int index, TItem item)
        {
            // Replacing an item at an index is checked as Modification, not as a removal followed
            // by an addition.
            AccessProvider.CheckAccess(FreezingAccessType.Modification);
            base.SetItem(index, item);
        }
    }
}
