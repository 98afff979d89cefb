/*
 * Pass-through converter that returns the same instance cast to TResults; a mismatched type throws
 * InvalidCastException.
 */
namespace Ralsavel.Debug.Tests
{
    public sealed class TestResultsFakeConverter<TResults>
        : ITestResultsConverter<TResults>
        where TResults : TestResultsBase
    {
        public TResults Convert(TestResultsBase results)
        {
            return (TResults)results;
        }
    }
}
