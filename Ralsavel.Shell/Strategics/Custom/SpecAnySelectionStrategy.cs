/*
 * Runs the shared spec selection with two predicates: the first checks a rule's SetVariables and
 * the second its AllSetVariables, and each needs at least one spec variable to be present.
 */
using System;

using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
	public sealed class SpecAnySelectionStrategy : SelectionStrategy
	{
		public const string StrategyName = "SpecAny";

		public SpecAnySelectionStrategy() : base(StrategyName) { }

		protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
		{
			return ApplySpecStrategy(conflictingSet,
				(rule, specVariables) => rule.SetVariables.ContainsAny(specVariables),
				(rule, specVariables) => rule.AllSetVariables.ContainsAny(specVariables));
		}
	}
}
