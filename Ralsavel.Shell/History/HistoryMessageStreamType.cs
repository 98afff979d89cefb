namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий потока вывода.
	/// </summary>
	public enum HistoryMessageStreamType
	{
		/// <summary>
		/// Информация о потоке вывода.
		/// </summary>
		Default,
		/// <summary>
		/// Информация о потоке ошибок вывода.
		/// </summary>
		Error
	}
}
