/*
 * Metadata info provider: a settable values limit plus checks for read and write possibility.
 */
namespace Ralsavel.Shell.Metadata
{
    public interface IMetadataInfoProvider
    {
        int ValuesLimit { get; set; }

        bool IsReadPossible();

        bool IsWritePossible();
    }
}
