namespace Ralsavel.Shared
{
	/// <summary>
	/// Определяет состояние исполнения коллекции.
	/// </summary>
	public enum ExecutionState
	{
		/// <summary>
		/// Нормальное состояние.
		/// </summary>
		Normal,
		/// <summary>
		/// Остановка вывода.
		/// </summary>
		Stop,
		/// <summary>
		/// Немедленная остановка вывода.
		/// </summary>
		StopNow,
		/// <summary>
		/// Перезапуск вывода.
		/// </summary>
		Restart,
		/// <summary>
		/// Немедленный перезапуск вывода.
		/// </summary>
		RestartNow,
		/// <summary>
		/// Откат вывода.
		/// </summary>
		Rollback,
		/// <summary>
		/// Немедленный откат вывода.
		/// </summary>
		RollbackNow,
		/// <summary>
		/// Продолжить вывод.
		/// </summary>
		Continue,
	}
}
