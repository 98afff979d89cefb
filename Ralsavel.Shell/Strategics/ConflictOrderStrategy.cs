using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Стратегия разрешения конфликтов, задающая приоритеты продукций их порядком в очереди:
	/// первая в очереди продукция получает наименьшее значение приоритета и выбирается первой.
	/// </summary>
	public abstract class ConflictOrderStrategy : ConflictStrategy
	{
		protected ConflictOrderStrategy(RuleSet ruleSet, string name, string metadataName, bool isShellVariable = true)
			: base(ruleSet, name, metadataName, isShellVariable)
		{
		}

		/// <summary>
		/// Ставит продукции в очередь в порядке стратегии.
		/// </summary>
		protected abstract void SetupRulesOrder(IEnumerable<Rule> rules, int count, Queue<Rule> rulesOrder);

		protected static void EnqueueRules(IEnumerable<Rule> rules, Queue<Rule> rulesOrder)
		{
			if (ReferenceEquals(rules, null))
				throw new ArgumentNullException("rules");
			if (ReferenceEquals(rulesOrder, null))
				throw new ArgumentNullException("rulesOrder");

			foreach (var rule in rules)
				rulesOrder.Enqueue(rule);
		}

		protected sealed override void setupRules(IEnumerable<Rule> items)
		{
			var rules = items.ToArray();
			var rulesOrder = new Queue<Rule>(rules.Length);
			SetupRulesOrder(rules, rules.Length, rulesOrder);

			long priority = 0;
			while (rulesOrder.Count > 0)
				SetPriority(rulesOrder.Dequeue(), priority++);
		}
	}
}
