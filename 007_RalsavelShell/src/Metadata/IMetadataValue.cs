/*
 * Read-only name and value pair for one metadata entry.
 */
namespace Ralsavel.Shell.Metadata
{
    public interface IMetadataValue
    {
        string Name { get; }

        object Value { get; }
    }
}
