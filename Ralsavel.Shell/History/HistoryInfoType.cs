namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы информативных событий вывода.
	/// </summary>
	public enum HistoryInfoType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация об успешном завершении процесса вывода.
		/// </summary>
		Success,
		/// <summary>
		/// Информация о совершении выполнения перезапуска предиката.
		/// </summary>
		Restart,
		/// <summary>
		/// Информация об ограничении максимального среза перезапусков.
		/// </summary>
		RestartMaxCount
	}
}
