/*
 * Flags for metadata item events: value changed and value processed.
 */
using System;

namespace Ralsavel.Shell.Metadata
{
    [Flags]
    public enum MetadataItemHandlerEvents
    {
        None = 0,

        ValueChanged = 1,

        ValueProcessed = 1 << 1
    }
}
