namespace Ralsavel.Shell.History
{
	using System;
	using Ralsavel.Shared;
	using Ralsavel.Shell;

	/// <summary>
	/// Базовый часто используемый класс сообщения.
	/// </summary>
	public class HistoryMessageBaseItem : HistoryItem
	{
		/// <summary>
		/// Возвращает сообщение.
		/// </summary>
		public String Message { get; }

		/// <summary>
		/// Получает префикс сообщения.
		/// </summary>
		public String MessagePrefix { get; }

		/// <summary>
		/// Тип выходного потока для сообщения.
		/// </summary>
		public HistoryMessageStreamType MessageStreamType { get; }

		/// <summary>
		/// Конструктор сообщения.
		/// </summary>
		public HistoryMessageBaseItem(Step step, HistoryMode mode, String message, String messagePrefix = null, HistoryMessageStreamType messageStreamType = HistoryMessageStreamType.Default) : base(step, mode)
		{
			// Null message and prefix become empty strings, so getMessage never has to check for
			// null.
			Message = message ?? String.Empty;
			MessagePrefix = messagePrefix ?? String.Empty;
			MessageStreamType = messageStreamType;
		}

		protected override String getMessage()
		{
			// The prefix and message are joined by a space only when a prefix is present, so no
			// space leads the text.
			return MessagePrefix.Length > 0 ? $"{MessagePrefix} {Message}" : Message;
		}
	}
}
