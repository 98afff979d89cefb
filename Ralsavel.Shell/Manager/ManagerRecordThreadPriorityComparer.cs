/*
 * Compares and hashes manager records only by ThreadPriority, so distinct records with the same
 * priority are equal and sort as ties; Instance offers one shared comparer.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.Shell.Manager
{
	public sealed class ManagerRecordThreadPriorityComparer
		: IEqualityComparer<ManagerRecord>, IComparer<ManagerRecord>
	{
		private static readonly ManagerRecordThreadPriorityComparer instance = new ManagerRecordThreadPriorityComparer();

		public ManagerRecordThreadPriorityComparer()
		{
		}

		public bool Equals(ManagerRecord x, ManagerRecord y)
		{
			if (ReferenceEquals(x, y))
				return true;

			if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
				return false;

			return (x.ThreadPriority == y.ThreadPriority);
		}

		public int GetHashCode(ManagerRecord obj)
		{
			// Null hashes to 0, which fits Equals, where null equals only null.
			if (ReferenceEquals(obj, null))
				return 0;

			return obj.ThreadPriority.GetHashCode();
		}

		public int Compare(ManagerRecord x, ManagerRecord y)
		{
			if (ReferenceEquals(x, y))
				return 0;

			// Null sorts before any record; two nulls were already caught by the reference check
			// above.
			if (ReferenceEquals(x, null))
				return -1;

			if (ReferenceEquals(y, null))
				return 1;

			return x.ThreadPriority.CompareTo(y.ThreadPriority);
		}

		public static ManagerRecordThreadPriorityComparer Instance { get { return instance; } }
	}
}
