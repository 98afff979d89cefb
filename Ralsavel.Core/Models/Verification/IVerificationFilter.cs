/*
 * Adds an IsEmpty flag to a verification filter item.
 */
namespace Ralsavel.Core.Models.Verification
{
    public interface IVerificationFilter : IVerificationFilterItem
    {
        bool IsEmpty { get; }
    }
}
