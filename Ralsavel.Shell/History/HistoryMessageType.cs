namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы записей сообщений.
	/// </summary>
	public enum HistoryMessageType
	{
		/// <summary>
		/// Информация о событии вывода.
		/// </summary>
		Info,
		/// <summary>
		/// Информация о предупреждении вывода.
		/// </summary>
		Warning,
		/// <summary>
		/// Информация о ошибке вывода.
		/// </summary>
		Error
	}
}
