/*
 * Lists the verification item severities, with Error as the zero value.
 */
namespace Ralsavel.Core.Models.Verification
{
    public enum VerificationItemType
    {
        Error = 0,
        Warning = 1,
    }
}
