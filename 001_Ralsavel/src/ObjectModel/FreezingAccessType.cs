using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.ObjectModel
{
    /// <summary>
    /// Specifies an access type for a freezable instance.
    /// </summary>
    [Flags]
    public enum FreezingAccessType
    {
        /// <summary>
        /// Specifies the complete access.
        /// </summary>
        None = 0x00,

        /// <summary>
        /// Specifies only an addition access.
        /// </summary>
        Addition = 0x01,

        /// <summary>
        /// Specifies only a removing access.
        /// </summary>
        Removing = 0x02,

        /// <summary>
        /// Specifies only a modification access.
        /// </summary>
        Modification = Addition | Removing
    }
}
