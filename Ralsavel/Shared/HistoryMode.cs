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
		None,
		/// <summary>
		/// Полный режим: записи хранят и объекты, к которым относятся.
		/// </summary>
		Full,
		/// <summary>
		/// Записи истории не создаются (сообщения выводятся после ошибки).
		/// </summary>
		MessagesAfterError
	}
}
