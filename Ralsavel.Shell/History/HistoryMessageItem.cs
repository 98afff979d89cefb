namespace Ralsavel.Shell.History
{
	using System;
	using Ralsavel.Shared;
	using Ralsavel.Shell;

	/// <summary>
	/// Представляет сообщение истории с указанием типа информации.
	/// </summary>
	public class HistoryMessageItem : HistoryMessageBaseItem
	{
		/// <summary>
		/// Создает экземпляр класса сообщения, префикс и выходной поток которого определяются типом информации.
		/// </summary>
		public HistoryMessageItem(Step step, HistoryMode mode, String message, HistoryMessageType infoType = HistoryMessageType.Info) : base(step, mode, message, GetTypePrefix(infoType), GetTypeStream(infoType))
		{
			
		}

		/// <summary>
		/// Возвращает префикс сообщения для указанного типа информации.
		/// </summary>
		public static String GetTypePrefix(HistoryMessageType infoType)
		{
			switch (infoType)
			{
				case HistoryMessageType.Warning:
					// Only warnings and errors get a prefix; other types return null, which the
					// base constructor turns into an empty string.
					return "Предупреждение:";
				case HistoryMessageType.Error:
					return "Ошибка:";
				default:
					return null;
			}
		}

		/// <summary>
		/// Возвращает тип выходного потока для указанного типа информации.
		/// </summary>
		public static HistoryMessageStreamType GetTypeStream(HistoryMessageType infoType)
		{
			// Only errors go to the error stream; warnings stay on the default one.
			if (infoType == HistoryMessageType.Error)
			{
				return HistoryMessageStreamType.Error;
			}

			return HistoryMessageStreamType.Default;
		}
	}
}
