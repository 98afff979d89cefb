/*
 * Delegate that returns a conflict strategy context for a rule set and an environment.
 */
namespace Ralsavel.Shell.Strategics
{
    public delegate ConflictStrategyContext GetConflictStrategyContextAction(RuleSet ruleSet, ShellEnvironment environment);
}
