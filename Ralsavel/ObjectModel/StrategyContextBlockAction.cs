namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет метод для обработки контекстных блоков.
	/// </summary>
	public delegate void StrategyContextBlockAction();
}
