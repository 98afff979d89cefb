namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Типы событий правил.
	/// </summary>
	public enum HistoryRuleType
	{
		/// <summary>
		/// Неизвестный тип.
		/// </summary>
		Unknown,
		/// <summary>
		/// Информация о включении правила.
		/// </summary>
		Include,
		/// <summary>
		/// Информация о выборе правила.
		/// </summary>
		Select,
		/// <summary>
		/// Информация о выполнении правила.
		/// </summary>
		Execute,
		/// <summary>
		/// Информация о неудаче правила.
		/// </summary>
		Fail,
		/// <summary>
		/// Информация о выполнении инициализации правила.
		/// </summary>
		Initialization,
		/// <summary>
		/// Информация о выполнении завершения правила.
		/// </summary>
		Completion,
		/// <summary>
		/// Информация об истинности предиката правила.
		/// </summary>
		PredicateSuccess,
		/// <summary>
		/// Информация о ложности предиката правила.
		/// </summary>
		PredicateFail,
		/// <summary>
		/// Информация о предусловии правила.
		/// </summary>
		Precondition,
		/// <summary>
		/// Информация о постусловии правила.
		/// </summary>
		Postcondition,
		/// <summary>
		/// Информация о тексте правила при успешном выполнении.
		/// </summary>
		IfSuccess,
		/// <summary>
		/// Информация о тексте правила при неуспешном выполнении.
		/// </summary>
		IfFail,
		/// <summary>
		/// Информация о выполнении блока Then.
		/// </summary>
		Then,
		/// <summary>
		/// Информация о выполнении блока Else.
		/// </summary>
		Else,
		/// <summary>
		/// Информация об отмене выполнения правила.
		/// </summary>
		ExecutionCancel,
		/// <summary>
		/// Информация о режиме выполнения правила.
		/// </summary>
		ExecutionMode
	}
}
