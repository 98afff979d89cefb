using System;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Messages;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Предоставляет описание шага логического вывода, выполняемого оболочкой. Класс 
    /// не наследуется.
    /// </summary>
    public sealed class Step : IMessageProvider
    {
        /// <summary>
        /// Получает среду выполнения оболочки.
        /// </summary>
        public ShellEnvironment Environment { get; private set; }
        /// <summary>
        /// Получает стек транзакций шага.
        /// </summary>
        public TransactionStack Transactions { get; private set; }
        /// <summary>
        /// Получает тип шага логического вывода.
        /// </summary>
        public StepType StepType { get; private set; }
        /// <summary>
        /// Получает описание шага вывода. Если при инициализации описание шага не было задано,
        /// значением является пустая строка.
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// Получает уникальный идентификтаор шага.
        /// </summary>
        public long StepId { get; private set; }
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="Step"/>
        /// <paramref>по существующей среде, типу шага, описанию и идентификатору</paramref>.
        /// </summary>
        /// <param name="environment">Среда выполнения оболочки.</param>
        /// <param name="stepType">Тип создавамого шага логического вывода.</param>
        /// <param name="description">Описание создаваемого шага вывода.</param>
        /// <param name="stepId">Уникальный идентификатор создаваемого шага.</param>
        /// <exception cref="ArgumentNullException">Параметр <paramref>environment</paramref> 
        /// не задан.</exception>
        /// <exception cref="ArgumentOutOfRangeException">Недопустимое значение параметра 
        /// <paramref>stepId</paramref>.</exception>
        public Step(ShellEnvironment environment, StepType stepType, string description = null, long stepId = 0)
        {
            if (ReferenceEquals(environment, null))
            {
                throw new ArgumentNullException("environment");
            }
            // 0 is the default and means "no id"; GetMessage then omits the bracketed prefix.
            if (stepId < 0)
            {
                throw new ArgumentOutOfRangeException("stepId");
            }
            this.Environment = environment;
            // A null description becomes empty, so Description.Length is always safe to read.
            this.Description = ReferenceEquals(description, null) ? string.Empty : description;
            this.StepId = stepId;
            this.StepType = stepType;
            // Each step owns its own transaction stack, which Rollback undoes as a whole.
            this.Transactions = new TransactionStack(environment);
            // The time is local time taken at construction, not when the step runs.
            this.DateTime = DateTime.Now;
        }
        /// <summary>
        /// Получает время создания объекта.
        /// </summary>
        public DateTime DateTime { get; private set; }
        /// <summary>
        /// Возвращает сообщение, связанное с объектом.
        /// </summary>
        /// <returns>Сообщение, связанное с объектом.</returns>
        public string GetMessage()
        {
            // For example, id 5 with type Inference and description "x" gives "[5] Процедура
            // логического вывода: x".
            string idMessage = this.StepId > 0 ? string.Format("[{0}] ", this.StepId) : string.Empty;
            string result = GetShellStepType(this.StepType);
            // The separator is added only when both parts are present, so an empty type or
            // description leaves no stray ": ".
            if ((result.Length > 0) && (this.Description.Length > 0))
            {
                result += ": ";
            }
            return idMessage + result + this.Description;
        }
        /// <summary>
        /// Отменяет транзакции шага, кроме первых <paramref name="keptCount"/>.
        /// </summary>
        [KnowledgeExecutionProhibited]
        public void Rollback(int keptCount = 0)
        {
            // Rollback is refused while knowledge is executing, as the attribute also marks.
            this.Environment.CheckKnowledgeExecution();
            // Nothing to undo writes no history, so rolling back a step without changes leaves no
            // log entries.
            if (this.Transactions.Count > keptCount)
            {
                // The history entries bracket the undo, so the log shows its start and its end.
                Environment.History.AddStep(this, HistoryStepType.Rollbacking);
                Transactions.Rollback(this.Transactions.Count - keptCount);
                Environment.History.AddStep(this, HistoryStepType.Rollbacked);
            }
        }
        /// <summary>
        /// Возвращает строковое представление типа шага логического вывода.
        /// </summary>
        /// <param name="stepType">Тип шага логического вывода, для которого требуется 
        /// получить строковое представление.</param>
        /// <returns>Строковое представление типа шага.</returns>
        public static string GetShellStepType(StepType stepType)
        {
            switch (stepType)
            {
                case StepType.Initialization:
                    return "Выполнение выражения инициализации";
                case StepType.Inference:
                    return "Процедура логического вывода";
                case StepType.Completion:
                    return "Выполнение выражения завершения";
                case StepType.Restart:
                    return "Перезапуск среды выполнения";
                // An unknown type gives an empty string, which GetMessage handles by dropping the
                // separator.
                default:
                    return string.Empty;
            }
        }
    }
}
