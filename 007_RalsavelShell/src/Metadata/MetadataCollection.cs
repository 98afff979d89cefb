/*
 * Base for string-keyed collections of IMetadataItem objects. Derived classes supply the info
 * provider through getInfoProvider. Preconditions are stated with Code Contracts, and the
 * ContractClass attribute names a separate contract class for the abstract type.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Metadata {
	[Serializable]
	[ContractClass(typeof(MetadataCollectionContract<>))]
	public abstract class MetadataCollection<T> : KeyedCollection<string, T>, IMetadataInfoContainer where T : IMetadataItem {

		#region MetadataCollection<T> members

		/// <summary>
		/// Both private checks require a non-null provider.
		/// </summary>
		private void checkReadAccess(IMetadataInfoProvider provider) {
			Contract.Requires(provider != null);
		}
		private void checkWriteAccess(IMetadataInfoProvider provider) {
			Contract.Requires(provider != null);
		}
		protected void CheckReadAccess() {}
		protected void CheckWriteAccess() {}
		protected void CheckReadWriteAccess() {}

		/// <summary>
		/// These indexers hide the KeyedCollection ones. The name form requires a non-null name,
		/// and the index form requires an index of zero or more.
		/// </summary>
		public new T this[string item] {
			get {
				Contract.Requires(item != null);
				return default(T);
			}
		}
		public new T this[int index] {
			get {
				Contract.Requires(index >= 0);
				return default(T);
			}
		}

		/// <summary>
		/// The contract throws ArgumentNullException when items is null.
		/// </summary>
		public void AddRange(IEnumerable<T> items) {
			Contract.Requires<ArgumentNullException>(items != null);
		}

		public int LimitValues() {
			return default(Int32);
		}

		public IMetadataInfoProvider GetInfoProvider() {
			return default(IMetadataInfoProvider);
		}

		protected override string GetKeyForItem(T item) {
			return default(String);
		}

		protected override void SetItem(int index, T item) {		}
		protected override void InsertItem(int index, T item) {}
		protected override void RemoveItem(int index) {}
		protected override void ClearItems() {}

		/// <summary>
		/// Derived classes return the provider used for the items they hold.
		/// </summary>
		protected abstract IMetadataInfoProvider getInfoProvider();

		#endregion
	}
}
