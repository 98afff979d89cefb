/*
 * Priority conflict strategy. Each rule's priority is the negation of the value stored under
 * "Priority" in its metadata, and it is saved under the "Strategy.Priority" metadata name.
 */
using System.Collections.Generic;

using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Strategics.Custom
{
    public sealed class PriorityConflictStrategy
        : ConflictStrategy
    {
        public const string StrategyName = "Priority";
        public const string MetadataStrategyName = "Strategy.Priority";

        public PriorityConflictStrategy(RuleSet ruleSet)
            : base(ruleSet, StrategyName, MetadataStrategyName)
        {
        }

        protected override void setupRules(IEnumerable<Rule> items)
        {
            long priority;
            foreach (Rule item in items)
            {
                // Reads the metadata key StrategyName, not MetadataStrategyName. The value must be
                // boxed as long to unbox. Negation reverses the order: for example, 5 is stored as
                // -5, so a larger metadata value gives a smaller stored priority.
                priority = -(long)item.Metadata[StrategyName];
                SetPriority(item, priority);
            }
        }
    }
}
