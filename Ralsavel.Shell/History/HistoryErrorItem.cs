/*
 * Records a history entry for an inference error, passed to the base with the Error message type.
 * The error type alone chooses a fixed message: GetTypeString maps each named error type to its
 * own text and any other value to a general unknown-error text.
 */
using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Запись истории об ошибке логического вывода.
    /// </summary>
    public sealed class HistoryErrorItem : HistorySpecifiedMessageItem<HistoryErrorType>
    {
        /// <summary>
        /// The message is chosen before the base constructor runs, which is why GetTypeString is
        /// static.
        /// </summary>
        public HistoryErrorItem(Step step, HistoryMode mode, HistoryErrorType errorType)
            : base(step, mode, GetTypeString(errorType, step), HistoryMessageType.Error, errorType)
        {
        }

        public static string GetTypeString(HistoryErrorType errorType, Step step)
        {
            switch (errorType)
            {
                case HistoryErrorType.DeadEnd:
                    return "Все ветви решения перебраны, решение не найдено.";
                case HistoryErrorType.SetLimit:
                    return "Превышено допустимое количество конфликтных наборов (MaxSetCount).";
                case HistoryErrorType.RollbackLimit:
                    return "Превышено допустимое количество откатов (MaxRollbackCount).";
                case HistoryErrorType.ForbidRollbacking:
                    return "Откат логического вывода запрещен (ForbidRollbacking).";
                case HistoryErrorType.RestartLimit:
                    return "Превышено допустимое количество перезапусков среды выполнения.";
                // Any value that is not one of the named members falls through to here instead of
                // throwing.
                default:
                    return "Неизвестная ошибка.";
            }
        }
    }
}
