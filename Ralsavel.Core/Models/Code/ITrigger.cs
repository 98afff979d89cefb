/*
 * Declares a verifiable trigger with a settable expected boolean result.
 */
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    public interface ITrigger : IVerifiable
    {
        bool ExpectedResult { get; set; }
    }
}
