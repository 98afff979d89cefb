/*
 * Builds a meta-rule history label with string.Format: the event name, a colon, then the
 * meta-rule's text.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryMetaRuleItem : HistorySpecifiedMessageItem<HistoryMetaRuleType>
    {
        public static string GetTypeString(HistoryMetaRuleType metaRuleType, MetaRule metaRule)
        {
            return string.Format("{0}: {1}", metaRuleType, metaRule);
        }
    }
}
