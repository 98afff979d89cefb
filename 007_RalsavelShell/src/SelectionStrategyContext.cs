/*
 * Builds the selection strategy context that RuleSet.Create gives each rule set: two strategies
 * are registered, Best is selected, and only then is the strategy set flagged read-only.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell
{

    /// <summary>A context of a selection strategy.</summary>
    public sealed class SelectionStrategyContext : StrategyContext<Strategics.ISelectionStrategy>
    {
        /// <summary>Creates a standard context.</summary>
        public static SelectionStrategyContext CreateStandartContext()
        {
            SelectionStrategyContext context = new SelectionStrategyContext();
            context.AddStrategy(new BestSelectionStrategy());
            context.AddStrategy(new SimpleSelectionStrategy());
            // RuleSet.Create saves this selection as the default state, and Reset and
            // InitializeStatement restore it.
            context.Select(BestSelectionStrategy.StrategyName);
            context.IsReadOnlyStrategies = true;
            return context;
        }
    }
}
