using Ralsavel.Shared.Rules;
using Ralsavel.Shell.History;
using System;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Предоставляет параметры перезапуска механизма вывода среды
    /// выполнения набора продукций.
    /// </summary>
    public sealed class ShellRestartParameters : IResettable
    {
        // -- Поля --

        #region MaxCount
        private int maxCount;
        #endregion

        // -- Свойства --

        /// <summary>
        /// Получает среду выполнения, для которой предназначен текущий объект, описывающий
        /// параметры перезапуска режима вывода.
        /// </summary>
        /// <value>Среда выполнения, для которой предназначен текущий объект.</value>
        public ShellEnvironment Environment { get; private set; }

        /// <summary>
        /// Получает количество произошедших перезапусков вывода
        /// среды выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>.
        /// </summary>
        /// <value>
        /// Количество произошедших перезапусков вывода среды выполнения.
        /// </value>
        /// <remarks>
        /// Так как количество завершённых перезапусков изначально отсутствует,
        /// сразу после создания среды выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>
        /// свойство <see cref="P:Ralsavel.Shell.ShellRestartParameters.Count"/> равно <c>0</c>,
        /// а затем увеличивается на единицу после каждого успешно совершённого перезапуска.
        /// </remarks>
        public int Count { get; private set; }

        /// <summary>
        /// Получает или задает максимально допустимое число перезапусков
        /// вывода среды выполнения <see cref="T:Ralsavel.Shell.ShellEnvironment"/>.
        /// </summary>
        /// <value>
        /// Максимально допустимое число перезапусков вывода.
        /// </value>
        /// <exception cref="T:System.ArgumentOutOfRangeException">Попытка установить
        /// значение, не попадающее в допустимый диапазон определения числа перезапусков,
        /// с помощью <see cref="M:Ralsavel.Shared.Rules.ShellRestartParametersRules.MaxCountIsValid(System.Int32)"/>.</exception>
        /// <exception cref="T:System.ArgumentException">Попытка установить
        /// значение, меньшее текущего количества перезапусков.</exception>
        public int MaxCount
        {
            get
            {
                return maxCount;
            }
            set
            {
                if (!ShellRestartParametersRules.MaxCountIsValid(value))
                {
                    throw new ArgumentOutOfRangeException("MaxCount");
                }
                // MaxCount may equal Count, which allows no further restarts, but may not drop
                // below it; with Count 2, the value 2 is accepted and 1 is refused.
                if (value < Count)
                {
                    throw new ArgumentException(String.Format(
                        "Значение MaxCount = {0} должно быть больше текущего значения Count = {1}.",
                        value, Count), "MaxCount");
                }
                // History is written only on a real change, and it may be null while the
                // environment is still being built, as when the constructor sets the first value.
                if (maxCount != value)
                {
                    maxCount = value;
                    ShellHistory history = Environment.History;
                    if (!ReferenceEquals(history, null))
                    {
                        history.AddInfoMessage(HistoryInfoType.RestartMaxCount);
                    }
                }
            }
        }

        // -- Методы --

        /// <summary>
        /// Инициализирует новый экземпляр класса 
        /// <see cref="T:Ralsavel.Shell.ShellRestartParameters"/>.
        /// </summary>
        /// <param name="environment">Среда <see cref="T:Ralsavel.Shell.ShellEnvironment"/>,
        /// для которой предназначен текущий объект
        /// <see cref="T:Ralsavel.Shell.ShellRestartParameters"/>.</param>
        /// <exception cref="T:System.ArgumentNullException">Праметр
        /// <paramref name="environment"/> равен <c>null</c>.</exception>
        public ShellRestartParameters(ShellEnvironment environment)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            Environment = environment;
            Count = 0;
            // Count is set to zero first, so the setter's check against Count passes for this
            // default of 3.
            MaxCount = 3;
        }

        /// <summary>
        /// Увеличивает количество перезапусков механизма вывода среды
        /// выполнения наборов продукций <see cref="P:Ralsavel.Shell.ShellRestartParameters.Count"/>,
        /// если оно не превышает <see cref="P:Ralsavel.Shell.ShellRestartParameters.MaxCount"/>.
        /// </summary>
        /// <returns>Значение <c>true</c>, если увеличение произошло успешно, и иначе — 
        /// значение <c>false</c>.</returns>
        [KnowledgeExecutionProhibited]
        public bool IncreaseRestarts()
        {
            Environment.CheckKnowledgeExecution();
            // Count is raised before the comparison, so with MaxCount 3 the restarts numbered 1 to
            // 3 succeed and the fourth call returns false while leaving Count at 4.
            Count++;
            if (Count > MaxCount)
            {
                Environment.History.AddErrorMessage(HistoryErrorType.RestartLimit);
                return false;
            }
            // The restart that reaches MaxCount is logged as a warning, because it is the last one
            // allowed.
            if (Count == MaxCount)
            {
                Environment.History.AddWarningMessage(HistoryWarningType.LastRestart);
            }
            else
            {
                Environment.History.AddInfoMessage(HistoryInfoType.Restart);
            }
            return true;
        }

        /// <summary>
        /// Запрещает дальнейшие перезапуски механизма вывода среды
        /// выполнения, начиная с настоящего момента. Например, если текущее
        /// значение <c>Count</c> равно <c>0</c>, то устанавливает
        /// <c>MaxCount</c> в <c>0</c>, что полностью отменит перезапуск
        /// механизма вывода.
        /// </summary>
        public void SetNoRestarts()
        {
            // This cannot throw the ArgumentException, because the new value equals Count.
            MaxCount = Count;
        }

        /// <summary>
        /// Устанавливает количество произошедших перезапусков механизма вывода
        /// <see cref="P:Ralsavel.Shell.ShellRestartParameters.Count"/> в <c>0</c>.
        /// </summary>
        [KnowledgeExecutionProhibited]
        public void Reset()
        {
            Environment.CheckKnowledgeExecution();
            // MaxCount is left as is, so a limit lowered by SetNoRestarts stays in effect after
            // the reset.
            Count = 0;
        }
    }
}
