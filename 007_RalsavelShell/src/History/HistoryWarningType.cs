/*
 * Warning kinds recorded in history: unknown, dead end or last restart.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryWarningType
    {
        Unknown,

        DeadEnd,

        LastRestart
    }
}
