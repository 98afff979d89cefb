/*
 * Variable events recorded in history: find outcomes, lifecycle phases and mode changes.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryVariableType
    {
        Unknown,

        FindExecuted,
        
        FindFailed,

        Initialization,

        Completion,

        FindMode,

        SetMode
    }
}
