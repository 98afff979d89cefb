/*
 * Strategy that picks from a conflicting set and returns a selection result.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics
{
    public interface ISelectionStrategy : IStrategy
    {
        SelectionStrategyResult ApplyStrategy(ConflictingSet conflictingSet);
    }
}
