using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Represents a strongly typed list of objects that can be accessed by index.
    /// Provides methods to search, sort, and manipulate lists, with the ability
    /// to freeze these actions.
    /// </summary>
    /// <typeparam name="T">The type of elements in the list.</typeparam>
    [Serializable]
    public class FreezableAccessCollection<T> : ObjectCollection<T>
    {
        /// <summary>
        /// Every mutating override asks this provider first, so a frozen access type throws before
        /// the list changes.
        /// </summary>
        protected FreezingAccessProvider AccessProvider
        {
            get
            {
                Contract.Ensures(Contract.Result<FreezingAccessProvider>() != null);

                return base.CurrentProvider;
            }
        }

        /// <summary>
        /// Clearing counts as removal, not modification.
        /// </summary>
        protected override void ClearItems()
        {
            AccessProvider.CheckRemoving();

            base.ClearItems();
        }

        protected override void InsertItem(int index, T item)
        {
            AccessProvider.CheckAddition();

            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            AccessProvider.CheckRemoving();

            base.RemoveItem(index);
        }

        /// <summary>
        /// Replacing an item needs Modification, which combines Addition and Removing.
        /// </summary>
        protected override void SetItem(int index, T item)
        {
            AccessProvider.CheckModification();

            base.SetItem(index, item);
        }
    }
}
