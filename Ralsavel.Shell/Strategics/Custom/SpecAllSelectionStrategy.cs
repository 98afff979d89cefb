/*
 * Runs the shared spec selection with two predicates: the first checks a rule's SetVariables and
 * the second its AllSetVariables, and each needs every spec variable to be present.
 */
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
	public sealed class SpecAllSelectionStrategy : SelectionStrategy
	{
		public const string StrategyName = "SpecAll";

		public SpecAllSelectionStrategy() : base(StrategyName) { }

		protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
		{
			return ApplySpecStrategy(conflictingSet,
				(rule, specVariables) => rule.SetVariables.ContainsAll(specVariables),
				(rule, specVariables) => rule.AllSetVariables.ContainsAll(specVariables));
		}
	}
}
