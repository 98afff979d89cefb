/*
 * The "All" selection strategy selects every rule in the conflicting set. If a rule has a recorded
 * execution whose type is not False, that rule alone is selected instead, and its Final flag
 * decides whether the result is final.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
  public sealed class AllSelectionStrategy : SelectionStrategy
  {
    #region Constants
    public const string StrategyName = "All";
    #endregion Constants

    protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");

      SelectionStrategyResult result = new SelectionStrategyResult();

      foreach (Rule rule in conflictingSet)
      {
        result.Rules.Add(rule);

        foreach (RuleExecution ruleExecution in conflictingSet.Environment.SelectionStrategyContext.Items)
        {
          // Executions of type False never trigger the single-rule selection.
          if (ruleExecution.ExecutionType == RuleExecutionType.False)
          {
            continue;
          }

          if (ruleExecution.Rule != rule)
          {
            continue;
          }

          // Clears the list, so rules added earlier in the outer loop are dropped; no later outer
          // iteration runs.
          result.Rules.Clear();
          result.IsFinal = rule.Final;
          result.Rules.Add(rule);
          return result;
        }
      }

      return result;
    }
  }
}
