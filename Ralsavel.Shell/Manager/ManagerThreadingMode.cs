namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Режим потоков менеджера.
	/// </summary>
	public enum ManagerThreadingMode
	{
		/// <summary>
		/// Количество параллельных потоков определяется предложенным способом системой менеджера.
		/// </summary>
		AutoParallel,
		/// <summary>
		/// Только один параллельный поток обработки.
		/// </summary>
		SingleParallel,
		/// <summary>
		/// Потоки независимо обрабатывают записи, пока не закончится список записей.
		/// </summary>
		Sequential
	}
}
