/*
 * Verification error that supplies its own message text for logging.
 */
namespace Ralsavel.Debug.Tests
{
    public interface ITestResultsErrorItem
    {
        string GetMessage();
    }
}
