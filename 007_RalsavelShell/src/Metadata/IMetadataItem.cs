/*
 * Named metadata item that can limit values and expose its info.
 */
namespace Ralsavel.Shell.Metadata
{
    public interface IMetadataItem : IMetadataInfoContainer
    {
        string Name { get; }

        int LimitValues();
    }
}
