/*
 * Conflict strategy that gives every rule the same priority, zero, when its rules are set up.
 */
using System.Collections.Generic;
namespace Ralsavel.Shell.Strategics.Custom
{
public sealed class DefaultConflictStrategy : ConflictStrategy
{
public const string StrategyName = "Default";
public const string MetadataStrategyName = "Strategy.Default";
public DefaultConflictStrategy(RuleSet ruleSet)
: base(ruleSet, DefaultConflictStrategy.StrategyName, DefaultConflictStrategy.MetadataStrategyName, true)
{
}
protected override void setupRules(IEnumerable<Rule> items)
{
foreach (var item in items)
{
SetPriority(item, 0L);
}
}
}
}
