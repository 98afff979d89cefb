namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий наборов правил.
	/// </summary>
	public enum HistoryRuleSetType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация о начале инициализации набора правил.
		/// </summary>
		Initializing,
		/// <summary>
		/// Информация о завершении инициализации набора правил.
		/// </summary>
		Initialized,
		/// <summary>
		/// Информация о начале завершения набора правил.
		/// </summary>
		Completing,
		/// <summary>
		/// Информация о завершении набора правил.
		/// </summary>
		Completed,
		/// <summary>
		/// Информация о стратегии разрешения конфликтов.
		/// </summary>
		ConflictStrategy,
		/// <summary>
		/// Информация о стратегии селектирования.
		/// </summary>
		SelectionStrategy,
		/// <summary>
		/// Информация о стратегии управления факторами уверенности.
		/// </summary>
		ConfidenceStrategy,
		/// <summary>
		/// Информация о режиме поиска.
		/// </summary>
		FindMode,
		/// <summary>
		/// Информация о режиме установки.
		/// </summary>
		SetMode,
		/// <summary>
		/// Информация о режиме выполнения.
		/// </summary>
		ExecutionMode,
		/// <summary>
		/// Информация о состоянии выполнения.
		/// </summary>
		ExecutionState,
		/// <summary>
		/// Информация об ошибке набора правил.
		/// </summary>
		Error
	}
}
