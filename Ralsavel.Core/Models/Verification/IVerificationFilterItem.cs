/*
 * Declares a predicate over VerificationInfoItem instances.
 */
namespace Ralsavel.Core.Models.Verification
{
    public interface IVerificationFilterItem
    {
        bool Filter(VerificationInfoItem item);
    }
}
