/*
 * An ObjectCollection whose every change first asks a FreezingAccessProvider for permission of the
 * matching kind. Clearing and removing check Removing, inserting checks Addition, and replacing
 * checks Modification. The check runs before the base change, so an exception from it leaves the
 * collection unchanged.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
	[Serializable]
	public class FreezableAccessCollection<T> : ObjectCollection<T>
	{
		private readonly FreezingAccessProvider accessProvider;

        protected FreezingAccessProvider AccessProvider
		{
			get { return accessProvider; }
		}

        protected override void ClearItems()
   		{
   			// Clearing counts as removal, so it needs the same access kind as RemoveItem.
   			AccessProvider.CheckAccess(FreezingAccessType.Removing);

   			base.ClearItems();
   		}

   		protected override void InsertItem(int index, T item)
   		{
   			AccessProvider.CheckAccess(FreezingAccessType.Addition);

   			base.InsertItem(index, item);
   		}

   		protected override void RemoveItem(int index)
   		{
   			AccessProvider.CheckAccess(FreezingAccessType.Removing);

   			base.RemoveItem(index);
   		}

   		protected override void SetItem(int index, T item)
   		{
   			AccessProvider.CheckAccess(FreezingAccessType.Modification);

   			base.SetItem(index, item);
   		}

   		public FreezableAccessCollection(
			FreezingAccessProvider accessProvider, IEnumerable<T> items = null)
			: base(items, false)
		{
			if (accessProvider == null)
			{
				throw new ArgumentNullException("accessProvider");
			}

			this.accessProvider = accessProvider;
		}
	}
}
