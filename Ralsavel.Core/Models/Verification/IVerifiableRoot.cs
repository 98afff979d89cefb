/*
 * Adds an argument-free Verify method that returns VerificationResults.
 */
namespace Ralsavel.Core.Models.Verification
{
    public interface IVerifiableRoot : IVerifiable
    {
        VerificationResults Verify();
    }
}
