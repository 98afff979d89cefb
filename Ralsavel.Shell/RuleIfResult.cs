namespace Ralsavel.Shell
{
    /// <summary>
    /// Представляет результат выполнения Если-части правила.
    /// </summary>
    public sealed class RuleIfResult
    {
        /// <summary>
        /// Получает коэффициент достоверности для Тогда-части правила.
        /// </summary>
        public ConfidenceFactor ThenConfidenceFactor { get; private set; }
        /// <summary>
        /// Получает коэффициент достоверности для Иначе-части правила.
        /// </summary>
        public ConfidenceFactor ElseConfidenceFactor { get; private set; }
        /// <summary>
        /// Получает тип выполненного правила.
        /// </summary>
        public RuleExecutionType ExecutionType { get; private set; }
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
        /// </summary>
        public RuleIfResult(Rule rule, RuleExecutionType executionType, ConfidenceFactor thenConfidenceFactor, ConfidenceFactor elseConfidenceFactor)
        {
            // For an Else-only execution the Then factor is forced to Unknown, whatever value was
            // passed.
            this.ThenConfidenceFactor = (executionType == RuleExecutionType.Else) ? ConfidenceFactor.Unknown :
                Knowledge.GetValidConfidenceFactor(rule, thenConfidenceFactor);
            // Likewise a Then-only execution forces the Else factor to Unknown; other execution
            // types keep both factors after validation.
            this.ElseConfidenceFactor = (executionType == RuleExecutionType.Then) ? ConfidenceFactor.Unknown :
                Knowledge.GetValidConfidenceFactor(rule, elseConfidenceFactor);
            this.ExecutionType = executionType;
        }
    }
}
