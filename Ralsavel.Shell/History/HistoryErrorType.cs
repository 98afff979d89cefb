namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий ошибок вывода.
	/// </summary>
	public enum HistoryErrorType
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
		/// Информация о превышении предела установок.
		/// </summary>
		SetLimit,
		/// <summary>
		/// Информация о превышении предела откатов.
		/// </summary>
		RollbackLimit,
		/// <summary>
		/// Информация о запрете выполнения отката.
		/// </summary>
		ForbidRollbacking,
		/// <summary>
		/// Информация о превышении предела перезапусков.
		/// </summary>
		RestartLimit
	}
}
