/*
 * Immutable holder for a single object; Create captures whatever the given MetadataItem's Value
 * returns at that moment, and later assignments to the item's Value do not affect it.
 */
using System;

namespace Ralsavel.Shell.Metadata
{
    [Serializable]
    public sealed class MetadataValue
    {
        #region Implementation

        private readonly object value;

        internal MetadataValue(object value)
        {
            this.value = value;
        }

        #endregion
        #region Interface
        
        public object Value { get { return value; } }

        internal static MetadataValue Create(MetadataItem item)
        {
            return new MetadataValue(item.Value);
        }

        #endregion

    }

}
