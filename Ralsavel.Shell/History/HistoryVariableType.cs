namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий переменных.
	/// </summary>
	public enum HistoryVariableType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация об успешном поиске значения переменной.
		/// </summary>
		FindExecuted,
		/// <summary>
		/// Информация о неудачном поиске значения переменной.
		/// </summary>
		FindFailed,
		/// <summary>
		/// Информация об инициализации переменной.
		/// </summary>
		Initialization,
		/// <summary>
		/// Информация о завершении переменной.
		/// </summary>
		Completion,
		/// <summary>
		/// Информация о режиме поиска переменной.
		/// </summary>
		FindMode,
		/// <summary>
		/// Информация о режиме установки переменной.
		/// </summary>
		SetMode
	}
}
