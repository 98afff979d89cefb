namespace Ralsavel.Shell
{
	/// <summary>
	/// Режимы выполнения утверждений правила.
	/// </summary>
	public enum RuleExecutionType
	{
		/// <summary>
		/// Выполнение утверждений при истинности предиката правила.
		/// </summary>
		Then,
		/// <summary>
		/// Выполнение утверждений при ложности предиката правила.
		/// </summary>
		Else,
		/// <summary>
		/// Выполнение утверждений при истинности или ложности предиката правила.
		/// </summary>
		ThenElse
	}
}
