/*
 * Declares a Verify method that takes arguments and reports what kind of changes resulted.
 */
namespace Ralsavel.Core.Models.Verification
{
    public interface IVerifiable
    {
        VerificationChangesType Verify(VerificationArguments arguments);
    }
}
