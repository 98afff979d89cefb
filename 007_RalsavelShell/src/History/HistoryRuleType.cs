/*
 * Rule events recorded in history: inclusion, selection, execution, failure, lifecycle, predicate
 * and condition checks, branches, cancellation and mode.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryRuleType
    {
        Unknown,

        Include,

        Select,

        Execute,

        Fail,

        Initialization,

        Completion,

        PredicateSuccess,

        PredicateFail,

        Precondition,

        Postcondition,

        IfSuccess,

        IfFail,

        Then,

        Else,

        ExecutionCancel,

        ExecutionMode
    }
}
