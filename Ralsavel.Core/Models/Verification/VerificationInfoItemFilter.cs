/*
 * Filters verification items by letting through every item except one excluded item. The excluded
 * item is fixed when the filter is constructed.
 */
using System;

namespace Ralsavel.Core.Models.Verification
{
    public sealed class VerificationInfoItemFilter : IVerificationFilterItem
    {
        private readonly VerificationInfoItem excludedItem;
        public VerificationInfoItem ExcludedItem
        {
            get { return this.excludedItem; }
        }
        /// <summary>
        /// Rejects a null item, so Filter can always call Equals against a real instance.
        /// </summary>
        public VerificationInfoItemFilter(VerificationInfoItem excludedItem)
        {
            if (excludedItem == null)
            {
                throw new ArgumentNullException("excludedItem");
            }
            this.excludedItem = excludedItem;
        }
        /// <summary>
        /// A null item returns false. Any other item passes unless item.Equals(ExcludedItem) is
        /// true, so equality follows that type's Equals override.
        /// </summary>
        public bool Filter(VerificationInfoItem item)
        {
            if (item == null)
            {
                return false;
            }
            return !item.Equals(this.ExcludedItem);
        }
    }
}
