/*
 * Interface that hands out a metadata info provider, with its contracts in a linked class.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Metadata
{
    [ContractClass(typeof(IMetadataInfoContainerContract))]
    public interface IMetadataInfoContainer
    {
        IMetadataInfoProvider GetInfoProvider();
    }
}
