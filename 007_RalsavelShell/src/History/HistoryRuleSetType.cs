/*
 * Rule-set events recorded in history: initialization and completion phases, strategy and mode
 * changes, execution state, and errors.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryRuleSetType
    {
        Unknown,

        Initializing,
        Initialized,
        
        Completing,
        Completed,

        ConflictStrategy,
        
        SelectionStrategy,
        
        ConfidenceStrategy,

        FindMode,

        SetMode,

        ExecutionMode,

        ExecutionState,

        Error
    }
}
