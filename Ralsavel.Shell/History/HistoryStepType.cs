namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий шагов вывода.
	/// </summary>
	public enum HistoryStepType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация о начале шага.
		/// </summary>
		Begin,
		/// <summary>
		/// Информация о выполнении отката шага.
		/// </summary>
		Rollbacking,
		/// <summary>
		/// Информация о завершении отката шага.
		/// </summary>
		Rollbacked,
		/// <summary>
		/// Информация о завершении шага.
		/// </summary>
		End
	}
}
