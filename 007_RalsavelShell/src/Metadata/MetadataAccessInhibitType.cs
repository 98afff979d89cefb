/*
 * Access restriction kinds for metadata: read-only, write-only, or both.
 */
namespace Ralsavel.Shell.Metadata
{
    public enum MetadataAccessInhibitType
    {
        ReadOnly,

        WriteOnly,

        ReadAndWrite
    }
}
