/*
 * Options for TestResultsPattern.IncludePattern, fixed at 0 and 1 so stored integers keep their
 * meaning.
 */
namespace Ralsavel.Debug.Tests
{
	public enum TestResultsPatternIncludeMode
	{
		IgnoreSameItems = 0,
		OverwriteSameItems = 1,
	}
}
