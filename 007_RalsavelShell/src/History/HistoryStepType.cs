/*
 * Phases of a step recorded in history: begin, rollbacking, rollbacked, end.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryStepType
    {
        Unknown,

        Begin,

        Rollbacking,

        Rollbacked,

        End
    }
}
