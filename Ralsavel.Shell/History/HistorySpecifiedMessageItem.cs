namespace Ralsavel.Shell.History
{
	using System;
	using Ralsavel.Shared;
	using Ralsavel.Shell;

	/// <summary>
	/// Представляет отдельное специфичное для объекта системы сообщение.
	/// </summary>
	public abstract class HistorySpecifiedMessageItem<T> : HistoryMessageItem
	{
		/// <summary>
		/// Тип (никнэйм) сообщения.
		/// </summary>
		public T MessageType { get; private set; }
		
		/// <summary>
		/// Создает экземпляр класса сообщения.
		/// </summary>
		protected HistorySpecifiedMessageItem(Step step, HistoryMode mode, String message, HistoryMessageType infoType, T messageType) : base(step, mode, message, infoType)
		{
			// The message type is set after the base constructor has already built the text, so
			// that text cannot depend on it.
			MessageType = messageType;
		}
	}
}
