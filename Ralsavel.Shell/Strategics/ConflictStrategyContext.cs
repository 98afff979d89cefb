using System.Collections.Generic;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Контекст стратегий разрешения конфликтов набора продукций.
	/// </summary>
	public sealed class ConflictStrategyContext : StrategyContext<IConflictStrategy>
	{
		public ConflictStrategyContext(IEnumerable<IConflictStrategy> items, string defaultStrategy)
			: base(items, defaultStrategy)
		{
		}

		/// <summary>
		/// Создает контекст со всеми стратегиями оболочки для указанного набора продукций.
		/// </summary>
		public static ConflictStrategyContext CreateStandartContext(RuleSet ruleSet, ShellEnvironment environment)
		{
			return new ConflictStrategyContext(new IConflictStrategy[]
				{
					new DefaultConflictStrategy(ruleSet),
					new PriorityConflictStrategy(ruleSet),
					new NoveltyConflictStrategy(ruleSet),
					new SpecificityConflictStrategy(ruleSet),
					new MetaRulesConflictStrategy(ruleSet, environment)
				}, DefaultConflictStrategy.StrategyName);
		}
	}
}
