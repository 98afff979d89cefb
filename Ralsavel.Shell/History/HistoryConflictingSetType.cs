namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий нахождения конфликтного множества вывода.
	/// </summary>
	public enum HistoryConflictingSetType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация о создании конфликтного множества.
		/// </summary>
		Create
	}
}
