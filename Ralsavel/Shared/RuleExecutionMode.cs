namespace Ralsavel.Shared
{
	/// <summary>
	/// Определяет режим исполнения правил.
	/// </summary>
	public enum RuleExecutionMode
	{
		/// <summary>
		/// Режим по умолчанию.
		/// </summary>
		Default,
		/// <summary>
		/// Отбирать лучший.
		/// </summary>
		Best,
		/// <summary>
		/// Последовательно перебирать все варианты.
		/// </summary>
		All
	}
}
