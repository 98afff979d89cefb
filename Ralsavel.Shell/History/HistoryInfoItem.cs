using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
    /// <summary>
    /// Предоставляет информационную запись в протоколе оболочки. Класс не
    /// наследуется.
    /// </summary>
    public sealed class HistoryInfoItem : HistorySpecifiedMessageItem<HistoryInfoType>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="HistoryInfoItem"/>
        /// <paramref>по заданным параметрам</paramref>.
        /// </summary>
        /// <param name="step">Шаг логического вывода, с которым связывается
        /// запись.</param>
        /// <param name="mode">Режим записи в протоколе, которое задается записью.</param>
        /// <param name="infoType">Информация, которая задается записью протокола.</param>
        /// <exception cref="ArgumentNullException">Параметр <paramref>step</paramref> не 
        /// задан.</exception>
        public HistoryInfoItem(Step step, HistoryMode mode, HistoryInfoType infoType)
            : base(step, mode, GetTypeString(infoType, step), HistoryMessageType.Info, infoType)
        { }
        /// <summary>
        /// Возвращает строковый эквивалент информации о записи протокола.
        /// </summary>
        /// <param name="infoType">Информация записи протокола.</param>
        /// <param name="step">Шаг логического вывода, связанный с записью.</param>
        /// <returns>Строковый эквивалент информации о записи протокола.</returns>
        /// <exception cref="ArgumentNullException">Параметр <paramref>step</paramref> не 
        /// задан.</exception>
        public static string GetTypeString(HistoryInfoType infoType, Step step)
        {
            // step is checked here rather than in the constructor, because this method runs inside
            // the base call before the constructor body.
            if (ReferenceEquals(step, null))
            {
                throw new ArgumentNullException("step");
            }
            // Only the restart cases read the environment, but step is validated for every info
            // type.
            ShellEnvironment environment = step.Environment;
            switch (infoType)
            {
                case HistoryInfoType.Success:
                    return "Логический вывод успешно завершен.";
                // The message shows the current restart count next to the limit taken from
                // RestartParameters.
                case HistoryInfoType.Restart:
                    return string.Format("Производится перезапуск среды выполнения. Количество производимых " +
                        "перезапусков равно {0} (максимум {1}).",
                        environment.RestartParameters.Count, environment.RestartParameters.MaxCount);
                case HistoryInfoType.RestartMaxCount:
                    return string.Format("Максимальное количество перезапусков среды выполнения установлено равным {0}.",
                        environment.RestartParameters.MaxCount);
                // Unlisted info types still produce a message instead of throwing.
                default:
                    return "Неизвестная ситуация.";
            }
        }
    }
}
