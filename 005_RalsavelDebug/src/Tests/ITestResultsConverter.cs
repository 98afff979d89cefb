/*
 * Maps any TestResultsBase to TOutput; out makes converters covariant in the output type.
 */
namespace Ralsavel.Debug.Tests
{
	public interface ITestResultsConverter<out TOutput> where TOutput : TestResultsBase
	{
		TOutput Convert(TestResultsBase results);
	}
}
