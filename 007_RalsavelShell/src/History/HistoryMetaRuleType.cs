/*
 * Meta-rule events recorded in history: selection, execution, lifecycle and branches.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryMetaRuleType
    {
        Unknown,

        Select,

        Execute,

        Initialization,

        Completion,

        IfSuccess,

        IfFail,

        Then,

        Else
    }
}
