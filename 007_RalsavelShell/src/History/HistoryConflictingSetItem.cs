/*
 * Builds a conflicting-set history label with string.Format: the enum name, a colon, then the
 * set's own text, like "Create: …".
 */
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.History
{
    public sealed class HistoryConflictingSetItem : HistorySpecifiedMessageItem<HistoryConflictingSetType>
    {
        public static string GetTypeString(HistoryConflictingSetType conflictingSetType, ConflictingSet conflictingSet)
        {
            return string.Format("{0}: {1}", conflictingSetType, conflictingSet);
        }
    }
}
