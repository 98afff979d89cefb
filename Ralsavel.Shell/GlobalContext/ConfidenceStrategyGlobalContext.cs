using Ralsavel.ObjectModel;
using Ralsavel.Shell.Strategics;

namespace Ralsavel.Shell.GlobalContext
{
	/// <summary>
	/// Глобальный контекст стратегии управления факторами уверенности.
	/// </summary>
	internal sealed class ConfidenceStrategyGlobalContext : GlobalThreadSafeContext<ConfidenceStrategyContext, ConfidenceStrategyGlobalContext>
	{
		#region Конструкторы

		/// <summary>
		/// Создает экземпляр класса <see cref="ConfidenceStrategyGlobalContext"/>.
		/// </summary>
		private ConfidenceStrategyGlobalContext() : base("Глобальный контекст стратегии управления факторами уверенности не задан.")
		{}

		#endregion
	}
}
