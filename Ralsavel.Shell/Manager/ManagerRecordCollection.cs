/*
 * Keeps ManagerRecord items so that no two share the same ShellEnvironment instance, and disposes
 * each record as it leaves the collection. InsertItem and SetItem refuse work once the collection
 * is disposed and reject a record whose environment is already present. RemoveItem and ClearItems
 * dispose the outgoing records before the base class drops them. Dispose clears the collection
 * inside Initialize and then marks it disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Manager
{
    public sealed class ManagerRecordCollection : ObjectCollection<ManagerRecord>, IDisposable
    {
        private void checkRecord(ManagerRecord item)
        {
            // Environments are compared by reference, not the records, so two distinct records
            // holding one environment collide; the check runs before the base change, so any
            // record being replaced is still counted.
            if (this.Any((ManagerRecord record) => object.ReferenceEquals(record.Environment, item.Environment)))
                throw new ArgumentException("Невозможно добавить объект ManagerRecord в коллекцию, поскольку соответствующий объект ShellEnvironment содержится в другом элементе коллекции.");
        }

        private void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException(nameof(ManagerRecordCollection));
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clear goes through ClearItems, which disposes every remaining record.
                this.Initialize(() => this.Clear());
            }
            this.IsDisposed = true;
        }

        public bool IsDisposed
        {
            get;
            private set;
        }

        public ManagerRecordCollection(IEnumerable<ManagerRecord> records = null)
            : base(records, false)
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <exception cref="ArgumentException">
        /// В коллекции уже содержится <see cref="ManagerRecord"/> с соответствующим 
        /// объектом <see cref="ShellEnvironment"/>.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Текущая коллекция была освобождена.
        /// </exception>
        protected override void InsertItem(int index, ManagerRecord item)
        {
            this.CheckDisposed();
            this.checkRecord(item);
            base.InsertItem(index, item);
        }

        /// <exception cref="ArgumentException">
        /// В коллекции уже содержится <see cref="ManagerRecord"/> с соответствующим 
        /// объектом <see cref="ShellEnvironment"/>.
        /// </exception>
        /// <exception cref="ObjectDisposedException">
        /// Текущая коллекция была освобождена.
        /// </exception>
        protected override void SetItem(int index, ManagerRecord item)
        {
            this.CheckDisposed();
            // Putting the same record back into its own slot skips the check, which would
            // otherwise find its own environment and throw; a different record with the replaced
            // record's environment still throws.
            if (!object.ReferenceEquals(item, this[index]))
                this.checkRecord(item);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            // Disposed before removal, while the index still refers to the outgoing record.
            this[index].Dispose();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (ManagerRecord record in this)
                record.Dispose();
            base.ClearItems();
        }
    }
}
