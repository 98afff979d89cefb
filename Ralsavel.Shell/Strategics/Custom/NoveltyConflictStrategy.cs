using System;
using System.Collections.Generic;
using System.Linq;

using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
	/// <summary>
	/// Задает правила разрешения конфликта среды оболочки, основанные на новизне подтвержденных фактов.
	/// Класс не наследуется.
	/// </summary>
	public sealed class NoveltyConflictStrategy : ConflictOrderStrategy
	{
		public const string StrategyName = "Novelty";

		public const string MetadataStrategyName = "Strategy.Novelty";

		/// <summary>
		/// Инициализирует новый экземпляр класса NoveltyConflictStrategy.
		/// </summary>
		/// <param name="ruleSet">Правила, к которым будет применяться стратегия.</param>
		/// <exception cref="ArgumentNullException">В качестве правил переданы null.</exception>
		public NoveltyConflictStrategy(RuleSet ruleSet)
			: base(ruleSet, StrategyName, MetadataStrategyName, true)
		{
		}

		/// <summary>
		/// Возвращает самый новый (>= 1) идентификатор набора изменений среди тех, которые повлияли
		/// на переменные указанного правила. Если переменные правила не содержат идентификаторов
		/// наборов изменений или правило не зависит ни от каких переменных, то возвращается 0.
		/// </summary>
		public long GetRuleLatestChangesSetId(Rule rule)
		{
			if (ReferenceEquals(rule, null))
				throw new ArgumentNullException("rule");

			// The value starts at 0, so a rule with no using variables returns 0.
			long latestChangesSetId = 0;

			foreach (string variableName in rule.UsingVariables)
			{
				long currentVariableChangesSetId = (long)RuleSet.Variables[variableName]
					.Metadata[Knowledge.GetShellMetadata("ChangesSetId")];

				if (latestChangesSetId < currentVariableChangesSetId)
					latestChangesSetId = currentVariableChangesSetId;
			}

			return latestChangesSetId;
		}

		protected override void SetupRulesOrder(IEnumerable<Rule> rules, int count,
			Queue<Rule> rulesOrder)
		{
			// Rules touched by the newest change set go first. OrderByDescending is stable, so
			// ties keep their input order.
			EnqueueRules(rules.OrderByDescending(rule => GetRuleLatestChangesSetId(rule)), rulesOrder);
		}
	}
}
