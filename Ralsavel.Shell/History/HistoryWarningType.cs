namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий предупреждений вывода.
	/// </summary>
	public enum HistoryWarningType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация о тупиковой ситуации вывода.
		/// </summary>
		DeadEnd,
		/// <summary>
		/// Информация о последнем перезапуске.
		/// </summary>
		LastRestart
	}
}
