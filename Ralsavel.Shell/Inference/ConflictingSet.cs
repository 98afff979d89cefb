using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Конфликтный набор: продукции, доступные для выполнения на шаге логического вывода,
	/// упорядоченные стратегией разрешения конфликтов и выбираемые стратегией селектирования.
	/// </summary>
	public class ConflictingSet
	{
		private readonly List<Rule> rules;

		private readonly List<Rule> delayedRules = new List<Rule>();

		private Queue<Rule> selectingRulesOrdered;

		private Rule lastRule;

		/// <summary>
		/// Продукции набора в порядке, установленном последней примененной стратегией.
		/// </summary>
		public ReadOnlyCollection<Rule> Rules
		{
			get;
			private set;
		}

		/// <summary>
		/// Продукции, отложенные стратегией селектирования.
		/// </summary>
		public ReadOnlyCollection<Rule> DelayedRules
		{
			get;
			private set;
		}

		/// <summary>
		/// Есть ли еще не выбранные продукции.
		/// </summary>
		public bool HasUnselectedRules
		{
			get { return selectingRulesOrdered.Count > 0; }
		}

		public ConflictingSet(IEnumerable<Rule> items)
		{
			if (ReferenceEquals(items, null))
				throw new ArgumentNullException("items");

			rules = new List<Rule>(items);
			Rules = rules.AsReadOnly();
			DelayedRules = delayedRules.AsReadOnly();
			selectingRulesOrdered = new Queue<Rule>(rules);
		}

		/// <summary>
		/// Упорядочивает продукции согласно стратегии разрешения конфликтов.
		/// </summary>
		public void ApplyStrategy(IConflictStrategy strategy)
		{
			if (ReferenceEquals(strategy, null))
				throw new ArgumentNullException("strategy");

			strategy.SetupRules(rules);
			// OrderBy is stable, so rules with equal priority keep the order they came in.
			var ordered = rules.OrderBy(rule => rule, strategy.RuleComparer).ToList();
			rules.Clear();
			rules.AddRange(ordered);
			selectingRulesOrdered = new Queue<Rule>(rules);
		}

		/// <summary>
		/// Выбирает очередную продукцию; null, если выбирать больше нечего.
		/// </summary>
		public Rule SelectNextRule()
		{
			if (selectingRulesOrdered.Count == 0)
				return null;

			lastRule = selectingRulesOrdered.Dequeue();
			return lastRule;
		}

		/// <summary>
		/// Откладывает последнюю выбранную продукцию.
		/// </summary>
		public void DelayLastRule()
		{
			if (ReferenceEquals(lastRule, null))
				throw new InvalidOperationException("Ни одна продукция не была выбрана из конфликтного набора.");

			delayedRules.Add(lastRule);
			lastRule = null;
		}

		/// <summary>
		/// Исключает продукцию из отложенных.
		/// </summary>
		public bool RemoveDelayedRule(Rule rule)
		{
			if (ReferenceEquals(rule, null))
				throw new ArgumentNullException("rule");

			return delayedRules.Remove(rule);
		}

		/// <summary>
		/// Возвращает отложенные продукции в начало очереди выбора, в прежнем порядке.
		/// </summary>
		public void ReturnDelayedRules()
		{
			if (delayedRules.Count == 0)
				return;

			selectingRulesOrdered = new Queue<Rule>(delayedRules.Concat(selectingRulesOrdered));
			delayedRules.Clear();
		}
	}
}
