namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Состояния записи менеджера.
	/// </summary>
	public enum ManagerRecordState
	{
		/// <summary>
		/// Запись не используется.
		/// </summary>
		Idle = 0,
		/// <summary>
		/// В настоящее время запись используется.
		/// </summary>
		Processing
	}
}
