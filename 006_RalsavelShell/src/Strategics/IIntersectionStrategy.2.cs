using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Определяет интерфейс для стратегии управления факторами уверенности при объединении контекстов.
	/// </summary>
	public interface IIntersectionStrategy : IStrategy
	{
		/// <summary>
		/// Производит вычисления согласно стратегии.
		/// </summary>
		/// <param name="cf1">Фактор уверенности, участвующий в объединении контекстов.</param>
		/// <param name="cf2">Фактор уверенности, участвующий в объединении контекстов.</param>
		/// <returns>Результирующее значение действия.</returns>
		ConfidenceFactor Intersection(ConfidenceFactor cf1, ConfidenceFactor cf2);
	}
}
