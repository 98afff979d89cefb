/*
 * Builds a warning history label: the warning type name, a colon, then the step's text.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryWarningItem : HistorySpecifiedMessageItem<HistoryWarningType>
    {
        public static string GetTypeString(HistoryWarningType warningType, Step step)
        {
            return string.Format("{0}: {1}", warningType, step);
        }
    }
}
