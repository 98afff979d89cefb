using System;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.Console;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Определяет объект истории для сохранения информации о параметрах переменной <see cref="Variable"/>.
    /// </summary>
    public sealed class HistoryVariableItem : HistorySpecifiedMessageItem<HistoryVariableType>
    {
        /// <summary>
        /// Возвращает переменную, для которой ведется запись системной истории.
        /// </summary>
        public Variable Variable { get; private set; }

        /// <summary>
        /// Возвращает объект <see cref="ConsoleOptions"/>, определяющий настройки консоли <see cref="IConsole"/> для соответствующей переменной.
        /// </summary>
        public ConsoleOptions ConsoleOptions { get; private set; }

        /// <summary>
        /// Инициализирует новый объект типа <see cref="HistoryVariableItem"/>, который содержит в себе системную информацию о переменной.
        /// </summary>
        /// <param name="step">Номер шага выполнения алгоритма интеллектуальной системы, с которым следует связать создаваемый объект истории.</param>
        /// <param name="mode">
        /// Значение <see cref="HistoryMode.Full"/> инициализирует все параметры новой системной истории; при остальных значениях
        /// сохраняется только сообщение <see cref="HistoryItem.Message"/>, а значения остальных полей равны значению по умолчанию.
        /// </param>
        /// <param name="variableType">Тип системной истории <see cref="HistoryVariableType"/>, который обуславливает добавление соответствующего сообщения в систему истории.</param>
        /// <param name="variable">Переменная, для которой создается объект истории.</param>
        /// <param name="consoleOptions">Объект <see cref="ConsoleOptions"/>, определяющий настройки консоли <see cref="IConsole"/> для соответствующей переменной.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="variable"/> не может быть равно null.</exception>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="consoleOptions"/> не может быть равно null.</exception>
        public HistoryVariableItem(Step step, HistoryMode mode, HistoryVariableType variableType, Variable variable, ConsoleOptions consoleOptions)
            : base(step, mode, GetTypeString(variableType, variable, consoleOptions), HistoryMessageType.Info, variableType)
        {
            // Only Full keeps references to the variable and the options. In other modes both stay
            // null and only the message remains.
            switch (mode)
            {
                case HistoryMode.Full:
                    Variable = variable;
                    ConsoleOptions = consoleOptions;
                    break;
            }
        }

        /// <summary>
        /// Возвращает строку сообщения, характерную для переменной <paramref name="variable"/> и типа <paramref name="variableType"/>.
        /// </summary>
        /// <param name="variableType">Значение, которое определяет тип процедуры или события для переменной, которая подлежит системной истории.</param>
        /// <param name="variable">Переменную, к которой требуется применить параметр типа <paramref name="variableType"/> для получения значения, которое будет представлено строкой.</param>
        /// <param name="consoleOptions">Объект <see cref="ConsoleOptions"/>, определяющий настройки консоли <see cref="IConsole"/> для соответствующей переменной.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="variable"/> не может быть равно null.</exception>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="consoleOptions"/> не может быть равно null.</exception>
        public static String GetTypeString(HistoryVariableType variableType, Variable variable, ConsoleOptions consoleOptions)
        {
            // Both checks also guard the constructor, because the message is built while its base
            // arguments are evaluated. consoleOptions is required even for types whose message
            // does not use it.
            if (ReferenceEquals(variable, null))
                throw new ArgumentNullException("variable");

            if (ReferenceEquals(consoleOptions, null))
                throw new ArgumentNullException("consoleOptions");

            String name = variable.Name;

            switch (variableType)
            {
                case HistoryVariableType.FindExecuted:
                    // The value is formatted by the supplied console options and captured as text
                    // when the item is created.
                    return String.Format("Для переменной \"{0}\" было найдено значение \"{1}\" с помощью выражения Find.", name, consoleOptions.GetValueString(variable.Value));
                case HistoryVariableType.FindFailed:
                    return String.Format("Для переменной \"{0}\" не требуется искать значение с помощью выражения Find.", name);
                case HistoryVariableType.Initialization:
                    return String.Format("Для переменной \"{0}\" выполнено выражение инициализации.", name);
                case HistoryVariableType.Completion:
                    return String.Format("Для переменной \"{0}\" выполнено выражение завершения.", name);
                case HistoryVariableType.FindMode:
                    return String.Format("Для переменной \"{0}\" установлен режим выполнения выражения Find FindMode: \"{1}\".",
                        name, VariableFindModeRules.GetFindMode(variable.FindMode));
                case HistoryVariableType.SetMode:
                    return String.Format("Для переменной \"{0}\" установлен режим присваивания по умолчанию SetMode: \"{1}\".",
                        name, VariableSetModeRules.GetSetMode(variable.SetMode));
                default:
                    // Values without a case still get a message rather than an exception.
                    return String.Format("Неизвестная ситуация с переменной \"{0}\".", name);
            }
        }
    }
}
