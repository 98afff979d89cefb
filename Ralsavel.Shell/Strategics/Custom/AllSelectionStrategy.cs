namespace Ralsavel.Shell.Strategics.Custom {
public sealed class AllSelectionStrategy : SelectionStrategy {
public const string StrategyName = "All";
public AllSelectionStrategy() : base("All") { }
/// <summary>
/// Fires every rule in the conflicting set; stops early only when the rule's rule set requests an
/// interruption.
/// </summary>
protected override SelectionStrategyResult applyStrategy(Ralsavel.Shell.Inference.ConflictingSet conflictingSet)
{
bool mustInterupt = false;
var exec_s = new RuleExecutionCollection(null, false);
while (conflictingSet.HasUnselectedRules)
{
var rule = conflictingSet.SelectNextRule();
var exec=Rule.Execute(rule).HasValue;
exec_s.Add(rule, exec);
// Latches: once any rule executed with a value, the result asks to interrupt.
mustInterupt = mustInterupt ? true : exec;
if (rule.RuleSet.IsInterruptionStateSet())
{
break;
}
}
return new SelectionStrategyResult(exec_s, mustInterupt);
}
}
}
