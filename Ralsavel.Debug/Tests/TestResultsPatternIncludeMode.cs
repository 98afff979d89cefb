/*
 * Chooses whether IncludePattern keeps or replaces entries whose names match.
 */
namespace Ralsavel.Debug.Tests
{
    public enum TestResultsPatternIncludeMode
    {
        IgnoreSameItems,
        OverwriteSameItems
    }
}
