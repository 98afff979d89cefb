/*
 * Executes the conflicting set's rules in selection order and records each one with whether it
 * ran. It stops when none remain or when the rule's rule set enters its interruption state.
 */
namespace Ralsavel.Shell.Strategics.Custom {
public sealed class AllSelectionStrategy : SelectionStrategy {
public const string StrategyName = "All";
public AllSelectionStrategy() : base(StrategyName) { }
protected override SelectionStrategyResult applyStrategy(Ralsavel.Shell.Inference.ConflictingSet conflictingSet)
{
bool mustInterrupt = false;
var executions = new RuleExecutionCollection(null, false);
while (conflictingSet.HasUnselectedRules)
{
var rule = conflictingSet.SelectNextRule();
// A rule counts as executed when Execute returns a value.
var executed=Rule.Execute(rule).HasValue;
executions.Add(rule, executed);
// Latches true after the first rule that executes.
mustInterrupt = mustInterrupt ? true : executed;
if (rule.RuleSet.IsInterruptionStateSet())
{
break;
}
}
return new SelectionStrategyResult(executions, mustInterrupt);
}
}
}
