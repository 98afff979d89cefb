using System;
using System.Collections.Generic;
using System.Threading;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Represents a comparer about thread priorities of manager records.
    /// </summary>
    public sealed class ManagerRecordThreadPriorityComparer
        : IEqualityComparer<ManagerRecord>, IComparer<ManagerRecord>
    {
        #region Fields

        /// <summary>
        /// A shared stateless instance. Creating new instances is also allowed.
        /// </summary>
        private static readonly ManagerRecordThreadPriorityComparer instance =
            new ManagerRecordThreadPriorityComparer();
        #endregion

        #region Public

        #region Constructors

        /// <summary>
        /// Empty default constructor.
        /// </summary>
        public ManagerRecordThreadPriorityComparer()
        {
        }
        #endregion

        #region Properties

        #region Methods

        /// <summary>
        /// Determines whether specified objects are equal.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns>'True' if specified objects are equal; otherwise, 'false'.</returns>
        public bool Equals(ManagerRecord x, ManagerRecord y)
        {
            // Records are compared only by priority, so different records with equal priority
            // count as equal. A null argument throws.
            return x.ThreadPriority == y.ThreadPriority;
        }

        /// <summary>
        /// Gets hash code from specified object.
        /// </summary>
        /// <param name="obj">Object whose hash code need to get.</param>
        /// <returns>Hash code of specified object.</returns>
        public int GetHashCode(ManagerRecord obj)
        {
            return obj.ThreadPriority.GetHashCode();
        }

        /// <summary>
        /// Compares specified objects.
        /// </summary>
        /// <param name="x">First object to compare.</param>
        /// <param name="y">Second object to compare.</param>
        /// <returns>Signed value indicating the relative values of specified objects.</returns>
        public int Compare(ManagerRecord x, ManagerRecord y)
        {
            return x.ThreadPriority.CompareTo(y.ThreadPriority);
        }
        #endregion

        /// <summary>
        /// Gets an instance of this comparer.
        /// </summary>
        public static ManagerRecordThreadPriorityComparer Instance { get { return instance; } }
        #endregion
        #endregion
    }
}
