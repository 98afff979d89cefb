using Ralsavel.Shell.Inference;
using System;

namespace Ralsavel.Shell.Strategics.Custom
{
    /// <summary>This class represents the most valuable solution selection strategy for a set of conflicting solutions.</summary>
    public sealed class BestSelectionStrategy : SelectionStrategy
    {
        /// <summary>The value is a name of the best strategy.</summary>
        public const string StrategyName = "Best";

        /// <summary>In there, solution is found with the maximal confidence factor.</summary>
        /// <param name="conflictingSet">A conflicting set of candidate rules.</param>
        /// <returns>Returns conflicting solution and a sign of successful application of the solution selection strategy.</returns>
        protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
        {
            // Copies every enabled result, even when none is accepted. Success depends only on
            // whether an accepted result exists; an empty set gives an empty collection.
            RuleInferenceResultCollection enabledRuleItems = conflictingSet.EnabledRuleInferenceResults;
            var resultItems = new RuleExecutionItem[enabledRuleItems.Count];
            enabledRuleItems.CopyTo(resultItems, 0);
            return new SelectionStrategyResult(resultItems, conflictingSet.AcceptedRuleInferenceResult != null);
        }
    }
}
