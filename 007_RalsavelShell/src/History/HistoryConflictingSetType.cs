/*
 * Kinds of conflicting-set events in history: Unknown or Create.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryConflictingSetType
    {
        Unknown,
        Create
    }
}
