namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Представляет состояние стратегии управления факторами уверенности.
	/// </summary>
	public enum ConfidenceStrategyState
	{
		/// <summary>
		/// Стратегия управляет уверенностями в утверждении правила.
		/// </summary>
		Statement,
		/// <summary>
		/// Стратегия управляет уверенностями в предиките правила.
		/// </summary>
		Condition
	}
}
