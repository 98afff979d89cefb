/*
 * Collection of reference-type model objects that routes insertion and replacement through
 * overridden InsertItem and SetItem, with an isNotNull helper available for contract checks.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public class CodeObjectCollection<T> : ObjectCollection<T>
		where T : class
	{
		#region Helper contract methods

		private static bool isNotNull(T item) => item != null;

		#endregion
		#region Private methods

		static void checkItemForNull(T item)
		{
		}

		#endregion
		#region Override methods

		protected override void InsertItem(Int32 index, T item)
		{
		}

		protected override void SetItem(Int32 index, T item)
		{
		}

		#endregion
	}
}
