namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет интерфейс для объектов, события которых подлежат управлению.
	/// </summary>
	public interface IManagedEvents
	{
		/// <summary>
		/// Добавляет события в экземпляр объекта.
		/// </summary>
		void SetupEvents(IManagedEvents obj);

		/// <summary>
		/// Очищает все события.
		/// </summary>
		void ClearEvents();
	}
}
