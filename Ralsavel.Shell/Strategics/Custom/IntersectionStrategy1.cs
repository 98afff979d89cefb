namespace Ralsavel.Shell.Strategics.Custom
{
    /// <summary>
    /// Предоставляет стратегию пересечения, которая возвращает <c>минимальное</c>
    /// из заданных уверенностей. Класс не наследуется.
    /// </summary>
    public sealed class IntersectionStrategy1 : IntersectionStrategy
    {
        /// <summary>
        /// Имя стратегии пересечения правил.
        /// </summary>
        public const string StrategyName = "Strategy1";
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="IntersectionStrategy1"/>.
        /// </summary>
        public IntersectionStrategy1()
            : base(StrategyName)
        { }
        /// <summary>
        /// Возвращает <c>минимальное</c> значение из заданных уверенностей.
        /// </summary>
        /// <param name="cf1">Первая уверенность.</param>
        /// <param name="cf2">Вторая уверенность.</param>
        /// <returns>Уверенность в качестве пересечения стратегий.</returns>
        protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
        {
            // Combines two confidences for a rule intersection by taking the weaker one, so a
            // condition is no more certain than its least certain part.
            return ConfidenceFactor.Min(cf1, cf2);
        }
    }
}
