using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Provides the abstract base class for a freezable strongly typed key-based
    /// collection of objects.
    /// </summary>
    /// <typeparam name="TKey">The type of keys in the collection.</typeparam>
    /// <typeparam name="TItem">The type of items contained in the collection.</typeparam>
    [Serializable]
    public abstract class FreezableAccessKeyedCollection<TKey, TItem> : ObjectKeyedCollection<TKey, TItem>
    {
        /// <summary>
        /// The same freezing checks as FreezableAccessCollection, applied to keyed storage.
        /// </summary>
        protected FreezingAccessProvider AccessProvider
        {
            get
            {
                Contract.Ensures(Contract.Result<FreezingAccessProvider>() != null);

                return CurrentProvider;
            }
        }

        /// <summary>
        /// Clearing counts as removal.
        /// </summary>
        protected override void ClearItems()
        {
            AccessProvider.CheckRemoving();

            base.ClearItems();
        }

        protected override void InsertItem(int index, TItem item)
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
        /// Replacing an item needs both the Addition and Removing rights.
        /// </summary>
        protected override void SetItem(int index, TItem item)
        {
            AccessProvider.CheckModification();

            base.SetItem(index, item);
        }
    }
}
