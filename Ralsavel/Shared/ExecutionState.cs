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
		/// <summary>
		/// Вывод идет без изменений состояния.
		/// </summary>
		None,
		/// <summary>
		/// Откат всех шагов вывода.
		/// </summary>
		RollbackAll,
		/// <summary>
		/// Вывод запрещен.
		/// </summary>
		Forbidden,
		/// <summary>
		/// Нет применимых продукций.
		/// </summary>
		NoProduction,
		/// <summary>
		/// Завершение вывода.
		/// </summary>
		Finish,
		/// <summary>
		/// Прерывание вывода без выражения завершения.
		/// </summary>
		Interrupt,
		/// <summary>
		/// Вывод аварийно прерван; возможен перезапуск.
		/// </summary>
		Aborted,
		/// <summary>
		/// Вывод аварийно прерван при завершении; возможен перезапуск.
		/// </summary>
		AbortedAtTheEnd,
	}
}
