namespace Ralsavel.Shared
{
	/// <summary>
	/// Определяет тип записи истории.
	/// </summary>
	public enum HistoryMode
	{
		/// <summary>
		/// Потоковый режим (текст+объекты).
		/// </summary>
		Normal,
		/// <summary>
		/// Только текстовый режим.
		/// </summary>
		TextOnly,
		/// <summary>
		/// Режим не ведёт историю.
		/// </summary>
		None
	}
}
