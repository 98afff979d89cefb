using System;
using System.Linq;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Strategics;
using Ralsavel.Shell.Strategics.Custom;

namespace Ralsavel.Shell.Strategics.Custom
{
	/// <summary>
	/// Стратегия разрешения конфликтов, основанная на использовании метаправил, которая устанавливает приоритеты продукций на основе знаний, представленных в виде метаправил.
	/// </summary>
	public sealed class MetaRulesConflictStrategy : ConflictStrategy
	{
		/// <summary>
		/// Представляет значение, которое может быть присвоено свойству <see cref="ConfidenceStrategy.Name"/> для определения стратегии разрешения конфликтов на основе метаправил.
		/// </summary>
		public const String StrategyName = "MetaRules";

		/// <summary>
		/// Представляет значение, которое может быть определено в спецификации <see cref="MetaTags.Strategy"/> для использования данного типа.
		/// </summary>
		public const String MetadataStrategyName = "Strategy.MetaRules";

		/// <summary>
		/// Возвращает интеллектуальную среду исполнения продукций. Эта метод необходим для сохранения системной истории.
		/// </summary>
		public ShellEnvironment Environment { get; private set; }

		/// <summary>
		/// Устанавливает параметры экземпляра.
		/// </summary>
		/// <param name="ruleSet">Набор продукций для применения разработанной процедуры разрешения конфликтов.</param>
		/// <param name="environment">Интеллектуальная среда исполнения продукций для сохранения системной истории.</param>
		/// <exception cref="ArgumentNullException">Свойство <paramref name="ruleSet"/> или <paramref name="environment"/> не может быть равно null.</exception>
		public MetaRulesConflictStrategy(RuleSet ruleSet, ShellEnvironment environment)
			: base(ruleSet, StrategyName, MetadataStrategyName, true)
		{
			if (ReferenceEquals(environment, null))
				throw new ArgumentNullException("environment");

			Environment = environment;
		}

		// Переопределяемые общие методы:

		/// <summary>
		/// Приоритеты указанных продукций items устанавливаются на основании непосредственно примененных к ним метаправил.
		/// </summary>
		/// <param name="items">Продукции, которым требуется назначить новые приоритеты.</param>
		/// <exception cref="ShellMetadataException">В процессе обработки были возбуждены исключения, которые можно идентифицировать как ошибки в коде продукций.</exception>
		/// <exception cref="RalsavelShellException">В процессе обработки возникли исключения, связанные с некорректными значениями приоритетов.</exception>
		protected override void setupRules(System.Collections.Generic.IEnumerable<Rule> items)
		{
			// The meta-rules are materialized once and the same array is shared by every rule
			// below.
			MetaRule[] metaRules = KnowledgeComprisingTrigger.GetKnowledges<MetaRule>(RuleSet.MetaRules, Environment.UseSingleThreading).ToArray();

			// Each rule gets a fresh MetaConflictingSet built over the same array, so every rule
			// starts from the full set of meta-rules.
			foreach (Rule rule in items)
			{
				// Создать коллекцию исходных метаправил на основании всех метаправил переборщика
				MetaConflictingSet set = new MetaConflictingSet(metaRules);

				// The rule's current Priority metadata is the starting value that the meta-rules
				// adjust.
				Int64 rulePriority = (Int64)rule.Metadata["Priority"];

				// Meta-rules run one at a time, highest priority first, and each sees the priority
				// left by the previous one.
				while (set.SelectingRemains > 0)
				{
					MetaRule metaRule = set.SelectNextRule();   // Выбрать метаправило с наивысшим приоритетом

					MetaRule.Execute(metaRule, rule, ref rulePriority);   // И выполнить метаправило
				}

				// The new priority is written only after all meta-rules for this rule have run.
				SetPriority(rule, rulePriority);
			}
		}
	}
}
