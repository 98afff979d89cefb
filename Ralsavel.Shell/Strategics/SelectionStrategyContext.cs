/*
 * Builds the context for choosing among the shell's strategies for selecting from a conflict set.
 * The static factory registers the five built-in selection strategies and names the best-selection
 * strategy as the default. The constructor hands both straight to the generic base.
 */
using System.Collections.Generic;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Контекст стратегий селектирования конфликтного набора.
	/// </summary>
	public sealed class SelectionStrategyContext : StrategyContext<ISelectionStrategy>
	{
		public SelectionStrategyContext(IEnumerable<ISelectionStrategy> items, string defaultStrategy)
			: base(items, defaultStrategy)
		{
		}

		/// <summary>
		/// Создает контекст со всеми стратегиями селектирования оболочки.
		/// </summary>
		public static SelectionStrategyContext CreateStandartContext()
		{
			// The second argument is a strategy name, not an instance, so it must match the name
			// of one of the five strategies listed here.
			return new SelectionStrategyContext(new ISelectionStrategy[]
				{
					new BestSelectionStrategy(),
					new AllSelectionStrategy(),
					new SpecAllSelectionStrategy(),
					new SpecAnySelectionStrategy(),
					new SpecExtSelectionStrategy()
				}, BestSelectionStrategy.StrategyName);
		}
	}
}
