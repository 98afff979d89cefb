using Ralsavel.Collections;
using Ralsavel.ObjectModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a collection of <see cref="ManagerRecord" /> objects,
    /// that can be used as to detect the data object.
    /// </summary>
    public sealed class ManagerRecordCollection : ObjectCollection<ManagerRecord>, IDisposable
    {
        #region Private

        #region Methods

        private void checkRecord(ManagerRecord item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            Profile.AssertObject(item);

            // Records are unique by environment reference. The item being replaced by SetItem is
            // still in the list, so putting it back at its own index also throws.
            var record = this.SingleOrDefault(p => object.ReferenceEquals(p.Environment, item.Environment));

            if (record != null)
                throw new InvalidOperationException(
                    "This collections already contains specified item, " +
                    "containing the 'Environemnt' property with an equalent reference.");
        }
        #endregion

        #endregion

        #region Public

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this collection is disposed.
        /// </summary>
        public bool IsDisposed { get; private set; }
        #endregion

        #region Methods

        private void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException("Current object has been disposed.");
        }

        private void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;

            // Items are cleared before IsDisposed is set, because ClearItems throws once this
            // collection is disposed.
            if (disposing)
                this.ClearItems();

            this.IsDisposed = true;
        }

        /// <summary>
        /// See <see cref="P:Ralsavel.ObjectModel.IDisposableObjectExtended.IsDisposed" />.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        /// <summary>
        /// See <see cref="M:System.Collections.ObjectModel.Collection`1.InsertItem(System.Int32,`0)" />
        /// </summary>
        /// <param name="index">The zero-based index at which <paramref name="item" /> should be inserted.</param>
        /// <param name="item">The <paramref name="item" /> to insert.</param>
        /// <exception cref="T:System.ObjectDisposedException">Thrown when the current collection is disposed.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Thrown when <paramref name="index" />
        /// is less than zero, -or- is greater than <see cref="M:System.Collections.Generic.ICollection`1.Count" />.</exception>
        /// <exception cref="T:System.ArgumentNullException">Тhrown when <paramref name="item" /> is a null reference.</exception>
        /// <exception cref="T:System.InvalidOperationException">Тhrown when the 'Environemnt' property of
        /// the <paramref name="item" /> contains an equalent <see cref="P:Ralsavel.Shell.Manager.ManagerRecord.Environment" /> reference.</exception>
        protected override void InsertItem(int index, ManagerRecord item)
        {
            this.CheckDisposed();
            this.checkRecord(item);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// See <see cref="M:System.Collections.ObjectModel.Collection`1.SetItem(System.Int32,`0)" />
        /// </summary>
        /// <param name="index">The zero-based index of the element to replace.</param>
        /// <param name="item">The new value for the element at the specified <paramref name="index" />.</param>
        /// <exception cref="T:System.ObjectDisposedException">Thrown when the current collection is disposed.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Thrown when <paramref name="index" /> is less than zero, -or- 
        /// is greater than <see cref="M:System.Collections.Generic.ICollection`1.Count" />.</exception>
        /// <exception cref="T:System.ArgumentNullException">Тhrown when <paramref name="item" /> is a null reference.</exception>
        /// <exception cref="T:System.InvalidOperationException">Тhrown when the 'Environemnt' property of
        /// the <paramref name="item" /> contains an equalent <see cref="P:Ralsavel.Shell.Manager.ManagerRecord.Environment" /> reference.</exception>
        protected override void SetItem(int index, ManagerRecord item)
        {
            this.CheckDisposed();
            this.checkRecord(item);
            base.SetItem(index, item);
        }

        /// <summary>
        /// See <see cref="M:System.Collections.ObjectModel.Collection`1.RemoveItem(System.Int32)" />
        /// </summary>
        /// <param name="index">The zero-based index of the element to remove.</param>
        /// <exception cref="T:System.ObjectDisposedException">Thrown when the current collection is disposed.</exception>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Thrown when <paramref name="index" /> is less than zero, -or- 
        /// <paramref name="index" /> is equal to or greater than <see cref="M:System.Collections.Generic.ICollection`1.Count" />.</exception>
        protected override void RemoveItem(int index)
        {
            this.CheckDisposed();
            base.RemoveItem(index);
        }

        /// <summary>
        /// See <see cref="M:System.Collections.ObjectModel.Collection`1.ClearItems" />
        /// </summary>
        /// <exception cref="T:System.ObjectDisposedException">Thrown when the current collection is disposed.</exception>
        protected override void ClearItems()
        {
            this.CheckDisposed();
            base.ClearItems();
        }
        #endregion

        #endregion
    }
}
