/*
 * Builds an error history label as "errorType: step", for example "DeadEnd: " followed by the
 * step's text.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryErrorItem : HistorySpecifiedMessageItem<HistoryErrorType>
    {
        public static string GetTypeString(HistoryErrorType errorType, Step step)
        {
            return string.Format("{0}: {1}", errorType, step);
        }
    }
}
