using Ralsavel.ObjectModel;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Определяет интерфейс для стратегии селектирования конфликтного множества – достаточной для однократного
	/// применения конфликтующих правил.
	/// </summary>
	public interface ISelectionStrategy : IStrategy
	{
		/// <summary>
		/// Возвращает правило согласно стратегии.
		/// </summary>
		/// <param name="conflictingSet">Конфликтное множество.</param>
		/// <returns>Результат применения стратегии <see cref="RuleSelectionStrategy"/>.</returns>
		SelectionStrategyResult ApplyStrategy(ConflictingSet conflictingSet);
	}
}
