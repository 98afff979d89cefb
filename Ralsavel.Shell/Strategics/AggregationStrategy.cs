using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Представляет стратегию объединения. Можно унаследовать данный класс для создания
	/// пользовательских стратегий объединения или воспользоваться одной из
	/// имеющихся реализаций: <see cref="Ralsavel.Shell.Strategics.Custom.AggregationStrategy4"/>.
	/// </summary>
	public abstract class AggregationStrategy : ConfidenceStrategyBase, IAggregationStrategy, IStrategy
	{
		#region Конструкторы

		/// <summary>
		/// The name is passed on to the base strategy.
		/// </summary>
		protected AggregationStrategy(string name)
			: base(name)
		{}

		#endregion

		#region Публичные методы

		/// <summary>
		/// Возвращает результат объединения двух факторов уверенности посредством
		/// применения стратегии.
		/// </summary>
		/// <param name="cf1">Первый фактор уверенности</param>
		/// <param name="cf2">Второй фактор уверенности</param>
		public ConfidenceFactor Aggregation(ConfidenceFactor cf1, ConfidenceFactor cf2)
		{
			// Goes through the base GetResult, not straight to getResult, so any work the base
			// does around the calculation is kept.
			return GetResult(cf1, cf2);
		}

		#endregion
	}
}
