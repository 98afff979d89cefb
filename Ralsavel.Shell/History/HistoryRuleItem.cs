/*
 * Builds history entries for events in a production rule's life. The constructor passes the text
 * from GetTypeString, the Info message type and the event kind to HistorySpecifiedMessageItem, and
 * keeps the rule object only in full history mode. GetTypeString picks a template by event kind
 * and fills in the rule name and, for some kinds, a value read from the rule at that moment.
 */
namespace Ralsavel.Shell.History
{
	using System;
	using Ralsavel.Shared;
	using Ralsavel.Shared.Rules;
	using Ralsavel.Shell;

	/// <summary>
	/// Представляет сообщение истории, связанное с продукцией.
	/// </summary>
	public sealed class HistoryRuleItem : HistorySpecifiedMessageItem<HistoryRuleType>
	{
		/// <summary>
		/// Продукция, с которой связано сообщение.
		/// </summary>
		public Rule Rule { get; private set; }

		/// <summary>
		/// Создает экземпляр сообщения, связанного с продукцией.
		/// </summary>
		public HistoryRuleItem(Step step, HistoryMode mode, HistoryRuleType ruleType, Rule rule) : base(step, mode, GetTypeString(ruleType, rule), HistoryMessageType.Info, ruleType)
		{
			// In any other mode Rule stays null, though the message text is still built, so
			// readers of Rule must allow for null.
			if (mode == HistoryMode.Full)
			{
				Rule = rule;
			}
		}

		/// <summary>
		/// Возвращает текст сообщения для указанного типа события продукции.
		/// </summary>
		public static String GetTypeString(HistoryRuleType ruleType, Rule rule)
		{
			// This check runs while the base constructor's arguments are evaluated, so a null rule
			// throws before any base construction happens.
			if (rule == null)
			{
				throw new ArgumentNullException("rule");
			}

			String ruleName = rule.Name;

			switch (ruleType)
			{
				case HistoryRuleType.Include:
					return String.Format("Продукция \"{0}\" включена в конфликтный набор.", ruleName);
				case HistoryRuleType.Select:
					// The confidence factor is read when the entry is created, so the text keeps
					// that moment's value even if the rule later changes.
					return String.Format("Продукция \"{0}\" выбрана из конфликтного набора на выполнение. Фактор уверенности продукции равен {1}.", ruleName, rule.ConfidenceFactor);
				case HistoryRuleType.Execute:
					return String.Format("Продукция \"{0}\" была успешно выполнена.", ruleName);
				case HistoryRuleType.Fail:
					return String.Format("Продукцию \"{0}\" выполнить не удалось.", ruleName);
				case HistoryRuleType.Initialization:
					return String.Format("Для продукции \"{0}\" выполнено выражение инициализации.", ruleName);
				case HistoryRuleType.Completion:
					return String.Format("Для продукции \"{0}\" выполнено выражение завершения.", ruleName);
				// Paired kinds share one template; the ternary fills in the word that tells which
				// kind of the pair was passed.
				case HistoryRuleType.PredicateSuccess:
				case HistoryRuleType.PredicateFail:
					return String.Format("Предикат продукции \"{0}\" возвратил значение \"{1}\".", ruleName, ruleType == HistoryRuleType.PredicateSuccess ? "истина" : "ложь");
				case HistoryRuleType.Precondition:
					return String.Format("Для продукции \"{0}\" выполнено выражение предусловия.", ruleName);
				case HistoryRuleType.Postcondition:
					return String.Format("Для продукции \"{0}\" выполнено выражение постусловия.", ruleName);
				case HistoryRuleType.IfSuccess:
				case HistoryRuleType.IfFail:
					return String.Format("Для продукции \"{0}\" было {1} выполнено условие If. Фактор уверенности условия равен {2}.", ruleName, ruleType == HistoryRuleType.IfSuccess ? "успешно" : "неудачно", rule.ConditionConfidenceFactor);
				case HistoryRuleType.Then:
				case HistoryRuleType.Else:
					return String.Format("Для продукции \"{0}\" было успешно выполнено заключение {1}. Фактор уверенности заключения равен {2}.", ruleName, ruleType == HistoryRuleType.Then ? "Then" : "Else", rule.CurrentConfidenceFactor);
				case HistoryRuleType.ExecutionCancel:
					return String.Format("Выполнение продукции \"{0}\" было отменено.", ruleName);
				case HistoryRuleType.ExecutionMode:
					return String.Format("Для продукции \"{0}\" установлен способ исполнения заключений ShellExecutionMode: \"{1}\".", ruleName, RuleExecutionModeRules.GetExecutionMode(rule.ExecutionMode));
				// Kinds not listed above produce generic text rather than an exception.
				default:
					return String.Format("Неизвестная ситуация с продукцией \"{0}\".", ruleName);
			}
		}
	}
}
