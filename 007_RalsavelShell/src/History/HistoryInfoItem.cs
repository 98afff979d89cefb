/*
 * Builds an info history label: the info type name, a colon, then the step.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryInfoItem : HistorySpecifiedMessageItem<HistoryInfoType>
    {
        public static string GetTypeString(HistoryInfoType infoType, Step step)
        {
            return string.Format("{0}: {1}", infoType, step);
        }
    }
}
