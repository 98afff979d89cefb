using System;

namespace Ralsavel.Shell.Strategics
{
    /// <summary>
    /// Предоставляет запись для результата выполнения правила. Класс не 
    /// наследуется.
    /// </summary>
    public sealed class RuleExecutionItem
    {
        /// <summary>
        /// Получает выполняемое правило.
        /// </summary>
        public Rule Rule { get; private set; }
        /// <summary>
        /// Получает результат выполнения правила.
        /// </summary>
        public bool IsSuccess { get; private set; }
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="RuleExecutionItem"/> 
        /// <paramref>по заданному правилу и результату выполнения</paramref>.
        /// </summary>
        /// <param name="rule">Выполняемое правило.</param>
        /// <param name="isSuccess">Результат выполнения правила.</param>
        /// <exception cref="ArgumentNullException">Параметр <paramref>rule</paramref>
        /// не задан.</exception>
        public RuleExecutionItem(Rule rule, bool isSuccess)
        {
            // Rule cannot be null, so readers of Rule need no null check.
            if (ReferenceEquals(rule, null))
            {
                throw new ArgumentNullException("rule");
            }
            // Both values are fixed after construction, so the record keeps the result of a single
            // execution.
            this.Rule = rule;
            this.IsSuccess = isSuccess;
        }
    }
}
