/*
 * Enumerates rule execution states; ExecutionStateRules maps each to a same-named string.
 */
namespace Ralsavel.Shared
{
    public enum ExecutionState
    {
        Normal,
        Stop,
        StopNow,
        Restart,
        RestartNow,
        Rollback,
        RollbackNow,
        Continue
    }
}
