/*
 * One verification error, able to describe itself as a message string.
 */
namespace Ralsavel.Debug.Tests
{
	public interface ITestResultsErrorItem
	{
		string GetMessage();
	}
}
