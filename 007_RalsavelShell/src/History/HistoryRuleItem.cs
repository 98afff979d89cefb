/*
 * Builds a rule history label: the rule event name, a colon, then the rule.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryRuleItem : HistorySpecifiedMessageItem<HistoryRuleType>
    {
        public static string GetTypeString(HistoryRuleType ruleType, Rule rule)
        {
            return string.Format("{0}: {1}", ruleType, rule);
        }
    }
}
