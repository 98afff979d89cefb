using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsavel.Shell.Strategics.Custom
{
    /// <summary>
    /// Представляет стратегию, которая вычисляет степень специфичности каждого правила, согласно которой вычисляется следующее правило для применения.
    /// Вычисление специфичности правила происходит путем подсчета количества используемых им переменных, так,
    /// что чем больше значение специфичности правила, тем больше его приоритет для выполнения.
    /// </summary>
    public sealed class SpecificityConflictStrategy : ConflictOrderStrategy
    {
        #region Static Members

        /// <summary>
        /// Имя стратегии.
        /// </summary>
        public const String StrategyName =  "Specificity";

        /// <summary>
        /// Имя метаинформации стратегии.
        /// </summary>
        public const String MetadataStrategyName = "Strategy.Specificity";

        #endregion

        /// <summary>
        /// Создает новый экземпляр класса <see cref="SpecificityConflictStrategy"/>.
        /// </summary>
        /// <param name="ruleSet">Набор правил, по которым ведется вывод.</param>
        public SpecificityConflictStrategy(RuleSet ruleSet)
            : base(ruleSet, SpecificityConflictStrategy.StrategyName, SpecificityConflictStrategy.MetadataStrategyName, true)
        { }

        #region Protected Members

        // См. ConflictOrderStrategy.
        protected override void SetupRulesOrder(IEnumerable<Rule> rules,Int32 count,Queue<Rule> rulesOrder)
        {
           // OrderByDescending is a stable sort, so rules with equal specificity keep the relative
           // order in which they were supplied; the count parameter is not used here. Example:
           // rules using 3, 1 and 3 variables are queued as the first 3-rule, then the second
           // 3-rule, then the 1-rule.
           ConflictOrderStrategy.EnqueueRules(rules.OrderByDescending(rule => SpecificityConflictStrategy.GetRuleSpecificity(rule)), rulesOrder);
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Вычисляет специфичность указанного правила.
        /// </summary>
        /// <param name="rule">Правило, для которого необходимо вычислить специфичность.</param>
        /// <returns>Численное значение определенной специфичности для указанного правила.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="rule"/> - <b>null</b>.</exception>
        public static Int64 GetRuleSpecificity(Rule rule)
        {
            // Checked explicitly because the method is public and static and can be called outside
            // the ordering lambda.
            if (Object.ReferenceEquals(rule, null))
            {
                throw new ArgumentNullException("rule");
            }

            // Specificity is simply the number of variables the rule uses, so a rule with no
            // variables gets 0 and sorts last.
            return rule.UsingVariables.Count;
        }

        #endregion
    }
}
