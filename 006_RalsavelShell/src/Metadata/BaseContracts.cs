/*
 * Binds a Code Contracts contract class to the metadata info container interface, so each
 * GetInfoProvider implementation carries the postcondition that its result is not null.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Specification;

namespace Ralsavel.Shell.Metadata
{
#pragma warning disable 1591
    [ContractClass(typeof(IMetadataInfoContainerContract))]
    public partial interface IMetadataInfoContainer
    {
    }
#pragma warning restore 1591

    [ContractClassFor(typeof(IMetadataInfoContainer))]
    internal abstract class IMetadataInfoContainerContract : IMetadataInfoContainer
    {
        IMetadataInfoProvider IMetadataInfoContainer.GetInfoProvider()
        {
            Contract.Ensures(Contract.Result<IMetadataInfoProvider>() != null);
            // The class is abstract, so this throw only gives the method a valid exit after
            // stating the postcondition.
            throw new NotSupportedException();
        }
    }
}
