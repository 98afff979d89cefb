/*
 * A selection strategy named "Best" that tries the conflicting set's rules one at a time, in the
 * order SelectNextRule returns them, until one executes. Each attempted rule is recorded with
 * whether it executed, and the result flag tells whether the search ended on an executed rule.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
    public sealed class BestSelectionStrategy
        : SelectionStrategy
    {
        public const string StrategyName = "Best";

        public BestSelectionStrategy()
            : base(StrategyName)
        {
        }

        protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
        {
            if (conflictingSet.HasUnselectedRules)
            {
                RuleExecutionType? execType;
                var ruleExecutionCollection = new RuleExecutionCollection(null, false);
                do
                {
                    var rule = conflictingSet.SelectNextRule();
                    // A null execType means the rule did not execute. Example: A returns null and
                    // B returns Then, giving records [A false, B true] and a result of true; rule
                    // C is never tried.
                    execType = Rule.Execute(rule);
                    bool executed = execType.HasValue;
                    ruleExecutionCollection.Add(rule, executed);
                }
                while (execType.HasValue == false && conflictingSet.HasUnselectedRules);
                return new SelectionStrategyResult(ruleExecutionCollection, execType.HasValue);
            }
            // If no unselected rules remain at the start, the result is a null collection with
            // false.
            return new SelectionStrategyResult(null, false);
        }
    }
}
