namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Метод блокированной установки глобального контекста стратегии управления фактороми уверенности.
	/// </summary>
	public delegate void ConfidenceStrategyBlockAction();
}
