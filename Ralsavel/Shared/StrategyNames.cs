/*
 * Compile-time string names for aggregation, intersection, conflict-resolution and selection
 * strategies, grouped by kind.
 */
namespace Ralsavel.Shared
{
	public static class StrategyNames
	{
		/// <summary>
		/// Aggregation and intersection names share the strings "Strategy1" to "Strategy4", so the
		/// text alone never tells the two kinds apart; the place where a name is used must.
		/// </summary>
		public const string AggregationStrategy1 = "Strategy1";
		public const string AggregationStrategy2 = "Strategy2";
		public const string AggregationStrategy3 = "Strategy3";
		public const string AggregationStrategy4 = "Strategy4";

		public const string IntersectionStrategy1 = "Strategy1";
		public const string IntersectionStrategy2 = "Strategy2";
		public const string IntersectionStrategy3 = "Strategy3";
		public const string IntersectionStrategy4 = "Strategy4";

		/// <summary>
		/// Being const, these values are copied into any assembly that uses them, so editing one
		/// means rebuilding those assemblies.
		/// </summary>
		public const string BookStackConflictStrategy = "BookStack";
		public const string DefaultConflictStrategy = "Default";
		public const string DiversityConflictStrategy = "Diversity";
		public const string MetaRulesConflictStrategy = "MetaRules";
		public const string NoveltyConflictStrategy = "Novelty";
		public const string PriorityConflictStrategy = "Priority";
		public const string SpecificityConflictStrategy = "Specificity";

		public const string AllSelectionStrategy = "All";
		public const string BestSelectionStrategy = "Best";
		public const string SpecAllSelectionStrategy = "SpecAll";
		public const string SpecAnySelectionStrategy = "SpecAny";
		public const string SpecExtSelectionStrategy = "SpecExt";
	}
}
