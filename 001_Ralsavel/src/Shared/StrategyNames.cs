/*
 * Holds the names of the built-in strategies by family: aggregation, intersection, conflict and
 * selection.
 */
using System;

namespace Ralsavel.Shared
{
    public static class StrategyNames
    {
        // Aggregation strategies
        public const String AggregationStrategy1 = "Strategy1";
        /// <summary>
        /// Aggregation and intersection names share the texts Strategy1 to Strategy4, so a name is
        /// unique only within its family.
        /// </summary>
        public const String AggregationStrategy2 = "Strategy2";
        public const String AggregationStrategy3 = "Strategy3";
        public const String AggregationStrategy4 = "Strategy4";

        // Intersection strategies
        public const String IntersectionStrategy1 = "Strategy1";
        public const String IntersectionStrategy2 = "Strategy2";
        public const String IntersectionStrategy3 = "Strategy3";
        public const String IntersectionStrategy4 = "Strategy4";

        // Conflict strategies
        public const String BookStackConflictStrategy = "BookStack";
        /// <summary>
        /// The text Default equals RuleExecutionModeRules.Default.
        /// </summary>
        public const String DefaultConflictStrategy = "Default";
        public const String DiversityConflictStrategy = "Diversity";
        public const String MetaRulesConflictStrategy = "MetaRules";
        public const String NoveltyConflictStrategy = "Novelty";
        public const String PriorityConflictStrategy = "Priority";
        public const String SpecificityConflictStrategy = "Specificity";

        // Selection strategies
        public const String AllSelectionStrategy = "All";
        /// <summary>
        /// The texts Best and All equal RuleExecutionModeRules.Best and All.
        /// </summary>
        public const String BestSelectionStrategy = "Best";
        public const String SpecAllSelectionStrategy = "SpecAll";
        public const String SpecAnySelectionStrategy = "SpecAny";
        public const String SpecExtSelectionStrategy = "SpecExt";
    }
}
