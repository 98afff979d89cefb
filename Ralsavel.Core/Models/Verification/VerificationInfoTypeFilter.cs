namespace Ralsavel.Core.Models.Verification
{
    using System;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Represents a verification info type filter.
    /// </summary>
    public sealed class VerificationInfoTypeFilter : IVerificationFilterItem
    {
        /// <summary>
        /// The type of <see cref="VerificationInfoItem"/> objects that are filtered out.
        /// </summary>
        private readonly Type excludedType;

        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationInfoTypeFilter"/> class.
        /// </summary>
        /// <param name="excludedType">The excluded type.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="excludedType"/> is <strong>null</strong>.
        /// </exception>
        public VerificationInfoTypeFilter(Type excludedType)
        {
            // The postcondition comes first because contract calls must precede other statements.
            // It holds because the only path that returns normally assigns the field.
            Contract.Ensures(this.ExcludedType == excludedType);

            if (excludedType == null)
            {
                throw new ArgumentNullException("excludedType");
            }

            this.excludedType = excludedType;
        }

        /// <summary>
        /// Gets the excluded type.
        /// </summary>
        /// <value>The excluded type.</value>
        public Type ExcludedType
        {
            get
            {
                return this.excludedType;
            }
        }

        /// <summary>
        /// Filters the specified verification info item.
        /// </summary>
        /// <param name="item">The verification info item.</param>
        /// <returns><strong>true</strong> if the item's type differs from <see cref="ExcludedType"/>; otherwise, <strong>false</strong>.</returns>
        public bool Filter(VerificationInfoItem item)
        {
            // A null item is never kept by this filter.
            if (item == null)
            {
                return false;
            }

            var matchedType = item.GetType();
            // The comparison is on the exact runtime type. Instances of a subclass of ExcludedType
            // pass the filter, and only items whose type equals it are removed.
            return matchedType != this.ExcludedType;
        }
    }
}
