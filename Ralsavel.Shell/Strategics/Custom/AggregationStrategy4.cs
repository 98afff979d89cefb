namespace Ralsavel.Shell.Strategics.Custom
{
	/// <summary>
	/// Стратегия объединения фактора уверенности для системы Ralsavel.
	/// </summary>
	public sealed class AggregationStrategy4 : AggregationStrategy
	{
		/// <summary>
		/// The name under which this strategy is registered.
		/// </summary>
		public const string StrategyName = "Strategy4";

		#region Конструкторы
		
		public AggregationStrategy4() : base(StrategyName) {}
		
		#endregion
		
		#region Защищенные методы
		
		/// <summary>
		/// Возвращает результат операции над значениями двух факторов уверенности.
		/// </summary>
		/// <param name="cf1">Первый фактор уверенности</param>
		/// <param name="cf2">Второй фактор уверенности</param>
		protected override ConfidenceFactor getResult(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			// The arithmetic is done on mutable copies of the factors.
			ConfidenceFactorMutable m1 = cf1.GetMutableObject();
			ConfidenceFactorMutable m2 = cf2.GetMutableObject();

			// Both factors are scaled by the full-precision maximum M before being combined.
			var maxCf = GlobalContext.ConfidenceFactorGlobalContext.FullPrecisionFactor;
			ConfidenceFactorMutable M = maxCf.GetMutableObject();

			// The result is M * (1 - (1 - cf1/M) * (1 - cf2/M)); with M = 1, cf1 = 0.5 and cf2 = 0.4, it
			// gives 1 - 0.5 * 0.6 = 0.7. The result is multiplied back by M.
			return (ConfidenceFactor)(M * ((ConfidenceFactorMutable)1d - ((ConfidenceFactorMutable)1d - m1 / M) * ((ConfidenceFactorMutable)1d - m2 / M)));
		}
		

		#endregion
	}
}
