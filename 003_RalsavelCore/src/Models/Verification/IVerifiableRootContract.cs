/*
 * Contract class for IVerifiableRoot: ContractClassFor links it to the interface, and the explicit
 * implementations give both Verify methods a place for contracts.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Verification
{
    [ContractClassFor(typeof(IVerifiableRoot))]
    internal abstract class IVerifiableRootContract: IVerifiableRoot, IVerifiable
    {

        VerificationChangesType IVerifiable.Verify(VerificationArguments arguments)
        {
            return default(VerificationChangesType);
        }

        VerificationResults IVerifiableRoot.Verify()
        {
            return default(VerificationResults);
        }



    }
}
