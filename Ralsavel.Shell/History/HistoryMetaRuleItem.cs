/*
 * Records a history entry for a step in the life of a metarule: its selection, its execution, its
 * initialization and completion expressions, its If test, or its Then or Else conclusion. The
 * event type chooses the text, which is built before the base constructor runs. The metarule
 * object is kept only in full history mode, while the text is kept in every mode.
 */
using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Запись истории о метапродукции.
    /// </summary>
    public sealed class HistoryMetaRuleItem : HistorySpecifiedMessageItem<HistoryMetaRuleType>
    {
        /// <summary>
        /// This stays null unless the mode is Full.
        /// </summary>
        public MetaRule MetaRule { get; private set; }

        public HistoryMetaRuleItem(Step step, HistoryMode mode, HistoryMetaRuleType metaRuleType, MetaRule metaRule)
            : base(step, mode, GetTypeString(metaRuleType, metaRule), HistoryMessageType.Info, metaRuleType)
        {
            if (mode == HistoryMode.Full)
                MetaRule = metaRule;
        }

        public static string GetTypeString(HistoryMetaRuleType metaRuleType, MetaRule metaRule)
        {
            // The check runs before the switch because every message, including the unknown one,
            // puts the metarule's name in quotes.
            if (ReferenceEquals(metaRule, null))
                throw new ArgumentNullException("metaRule");
            switch (metaRuleType)
            {
                case HistoryMetaRuleType.Select:
                    return String.Format("Метапродукция \"{0}\" выбрана на выполнение.", metaRule.Name);
                case HistoryMetaRuleType.Execute:
                    return String.Format("Метапродукция \"{0}\" выполнена.", metaRule.Name);
                case HistoryMetaRuleType.Initialization:
                    return String.Format("Для метапродукции \"{0}\" выполнено выражение инициализации.", metaRule.Name);
                case HistoryMetaRuleType.Completion:
                    return String.Format("Для метапродукции \"{0}\" выполнено выражение завершения.", metaRule.Name);
                case HistoryMetaRuleType.IfSuccess:
                case HistoryMetaRuleType.IfFail:
                    // IfSuccess and IfFail share one format. The inserted word is chosen by
                    // comparing with IfSuccess, so IfFail gets the word for unsuccessfully.
                    return String.Format("Для метапродукции \"{0}\" было {1} выполнено условие If.", metaRule.Name, metaRuleType == HistoryMetaRuleType.IfSuccess ? "успешно" : "неудачно");
                case HistoryMetaRuleType.Then:
                case HistoryMetaRuleType.Else:
                    // Then and Else share one format, and the enum member's own name fills the
                    // second slot through its default string form, so Then gives a text ending in
                    // Then.
                    return String.Format("Для метапродукции \"{0}\" выполнено заключение {1}.", metaRule.Name, metaRuleType);
                default:
                    return String.Format("Неизвестная ситуация с метапродукцией \"{0}\".", metaRule.Name);
            }
        }
    }
}
