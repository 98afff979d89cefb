namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Метод блокированного действия получения глобального контекста стратегии разрешения конфликтов.
	/// </summary>
	/// <param name="ruleSet">Ассоциированный набор правил.</param>
	/// <param name="environment">Окружение системы.</param>
	/// <returns>Контекст стратегии разрешения конфликтов.</returns>
	public delegate ConflictStrategyContext GetConflictStrategyContextAction(RuleSet ruleSet, ShellEnvironment environment);
}
