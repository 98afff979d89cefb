using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Представляет инерфейс элемента истории выполнения системы.
	/// </summary>
	public interface IHistoryItem : IMessageProvider
	{
		/// <summary>
		/// Получает шаг вывода, в котором была создана запись.
		/// </summary>
		Step Step { get; }
	}
}
