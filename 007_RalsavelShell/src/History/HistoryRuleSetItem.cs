/*
 * Builds a rule-set history label: the event name, a colon, then the rule set's text.
 */
namespace Ralsavel.Shell.History
{
    public sealed class HistoryRuleSetItem : HistorySpecifiedMessageItem<HistoryRuleSetType>
    {
        public static string GetTypeString(HistoryRuleSetType ruleSetType, RuleSet ruleSet)
        {
            return string.Format("{0}: {1}", ruleSetType, ruleSet);
        }
    }
}
