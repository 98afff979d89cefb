/*
 * Lists the verification change levels, with NoChanges as the zero value.
 */
namespace Ralsavel.Core.Models.Verification
{
    public enum VerificationChangesType
    {
        NoChanges = 0,
        CriticalChanges = 1,
        NonCriticalChanges = 2,
    }
}
