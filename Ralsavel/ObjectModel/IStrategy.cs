namespace Ralsavel.ObjectModel
{
	/// <summary>
	/// Представляет интерфейс для алгоритмов.
	/// </summary>
	public interface IStrategy
	{
		/// <summary>
		/// Получает имя алгоритма.
		/// </summary>
		string Name { get; }
	}
}
