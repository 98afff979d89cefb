/*
 * Error kinds recorded in history, from dead ends to limit breaches.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryErrorType
    {
        Unknown,

        DeadEnd,

        SetLimit,

        RollbackLimit,

        ForbidRollbacking,

        RestartLimit
    }
}
