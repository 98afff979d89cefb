using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Определяет интерфейс для стратегии управления факторами уверенности конъюнкции и дизъюнкции предиката правила.
	/// </summary>
	public interface IAggregationStrategy : IStrategy
	{
		/// <summary>
		/// Производит вычисления согласно стратегии.
		/// </summary>
		/// <param name="cf1">Фактор уверенности, участвующий в выражении правила.</param>
		/// <param name="cf2">Фактор уверенности, участвующий в выражении правила.</param>
		/// <returns>Результирующее значение действия.</returns>
		ConfidenceFactor Aggregation(ConfidenceFactor cf1, ConfidenceFactor cf2);
	}
}
