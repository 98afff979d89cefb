using System;
using Ralsavel.Shell.Strategics;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Определяет объект истории для сохранения информации о параметрах набора продукций <see cref="RuleSet"/>.
    /// </summary>
    public sealed class HistoryRuleSetItem : HistorySpecifiedMessageItem<HistoryRuleSetType>
    {
        /// <summary>
        /// Возвращает набор продукций, для которого ведется запись системной истории.
        /// </summary>
        public RuleSet RuleSet { get; private set; }

        /// <summary>
        /// Инициализирует новый объект типа <see cref="HistoryRuleSetItem"/>, который содержит в себе системную информацию о наборе продукций.
        /// </summary>
        /// <param name="step">Номер шага выполнения алгоритма интеллектуальной системы, с которым следует связать создаваемый объект истории.</param>
        /// <param name="mode">
        /// Значение <see cref="HistoryMode.Full"/> инициализирует все параметры новой системной истории; при остальных значениях
        /// сохраняется только сообщение <see cref="HistoryItem.Message"/>, а значения остальных полей равны значению по умолчанию.
        /// </param>
        /// <param name="ruleSetType">Тип системной истории <see cref="HistoryRuleSetType"/>, который обуславливает добавление соответствующего сообщения в систему истории.</param>
        /// <param name="ruleSet">Набор продукций, для которого создается объект истории.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="ruleSet"/> не может быть равно null.</exception>
        public HistoryRuleSetItem(Step step, HistoryMode mode, HistoryRuleSetType ruleSetType, RuleSet ruleSet)
            : base(step, mode, GetTypeString(ruleSetType, ruleSet), HistoryMessageType.Info, ruleSetType)
        {
            // Only Full keeps a reference to the rule set. In other modes RuleSet stays null and
            // only the message built in the base call remains.
            switch (mode)
            {
                case HistoryMode.Full:
                    RuleSet = ruleSet;
                    break;
            }
        }

        /// <summary>
        /// Возвращает строку сообщения, характерную для набора продукций <paramref name="ruleSet"/> и типа <paramref name="ruleSetType"/>.
        /// </summary>
        /// <param name="ruleSetType">Значение, которое определяет тип процедуры или события с набором продукций, которое подлежит системной истории.</param>
        /// <param name="ruleSet">Набор продукций, к которому требуется применить параметр типа <paramref name="ruleSetType"/> для получения значения, которое будет представлено строкой.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="ruleSet"/> не может быть равно null.</exception>
        public static String GetTypeString(HistoryRuleSetType ruleSetType, RuleSet ruleSet)
        {
            // This check also guards the constructor, because the message is built while the base
            // constructor arguments are evaluated.
            if (ReferenceEquals(ruleSet, null))
                throw new ArgumentNullException("ruleSet");

            String name = ruleSet.Name;

            // The text reads the rule set's current strategy names and modes, so it describes the
            // rule set as it is when the item is created.
            switch (ruleSetType)
            {
                case HistoryRuleSetType.Initializing:
                    return String.Format("Для набора продукций \"{0}\" было выполнено выражение предварительной инициализации Initializing.", name);
                case HistoryRuleSetType.Initialized:
                    return String.Format("Для набора продукций \"{0}\" было выполнено выражение окончательной инициализации Initialized.", name);
                case HistoryRuleSetType.Completing:
                    return String.Format("Для набора продукций \"{0}\" было выполнено выражение предварительного завершения Completing.", name);
                case HistoryRuleSetType.Completed:
                    return String.Format("Для набора продукций \"{0}\" было выполнено выражение окончательного завершения Completed.", name);
                case HistoryRuleSetType.ConflictStrategy:
                    return String.Format("Для набора продукций \"{0}\" установлена стратегия разрешения конфликтов ConflictStrategy: \"{1}\".", name, ruleSet.ConflictStrategy.Name);
                case HistoryRuleSetType.SelectionStrategy:
                    return String.Format("Для набора продукций \"{0}\" установлена стратегия выбора продукций SelectionStrategy: \"{1}\".", name, ruleSet.SelectionStrategy.Name);
                case HistoryRuleSetType.ConfidenceStrategy:
                    {
                        ConfidenceStrategy strategy = ruleSet.ConfidenceStrategy;
                        // All five confidence sub-strategies are listed in a single message.
                        return String.Format("Для набора продукций \"{0}\" установлена стратегия факторов уверенности ConfidenceStrategy: StatementAggregation=\"{1}\", ConditionAggregation=\"{2}\", " +
                            "StatementIntersection=\"{3}\", ConditionIntersection=\"{4}\", RuleIntersection=\"{5}\".", name, strategy.StatementAggregationStrategy.Name,
                            strategy.ConditionAggregationStrategy.Name, strategy.StatementIntersectionStrategy.Name, strategy.ConditionIntersectionStrategy.Name, strategy.RuleIntersectionStrategy.Name);
                    }
                case HistoryRuleSetType.FindMode:
                    return String.Format("Для набора продукций \"{0}\" установлен режим выполнения выражения Find для переменных по умолчанию FindMode: \"{1}\".",
                        name, VariableFindModeRules.GetFindMode(ruleSet.FindMode));
                case HistoryRuleSetType.SetMode:
                    return String.Format("Для набора продукций \"{0}\" установлен режим присваивания переменных по умолчанию SetMode: \"{1}\".",
                        name, VariableSetModeRules.GetSetMode(ruleSet.SetMode));
                case HistoryRuleSetType.ExecutionMode:
                    return String.Format("Для набора продукций \"{0}\" установлен способ исполнения заключений продукций по умолчанию ShellExecutionMode: \"{1}\".",
                        name, RuleExecutionModeRules.GetExecutionMode(ruleSet.ExecutionMode));
                case HistoryRuleSetType.ExecutionState:
                    return String.Format("Для набора продукций \"{0}\" установлено текущее состояние процедуры выполнения логического вывода ExecutionState: \"{1}\".",
                        name, ExecutionStateRules.GetExecutionState(ruleSet.ExecutionState));
                case HistoryRuleSetType.Error:
                    return String.Format("Для набора продукций \"{0}\" было выполнено выражение обработки исключения Error.", name);
                // Values without a case still get a message rather than an exception.
                default:
                    return String.Format("Неизвестная ситуация с набором продукций \"{0}\".", name);
            }
        }
    }
}
