/*
 * The "SpecExt" selection strategy gathers spec variables and the names of True rules from the
 * recorded executions, then walks the conflicting set in order. Rules already executed are
 * skipped; the others are added when they set a spec variable, or added regardless when no rule in
 * the set does. A rule flagged IsCheckCancel can end the walk as final, and a rule without a
 * recorded execution replaces the selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
  public sealed class SpecExtSelectionStrategy : SelectionStrategy
  {
    #region Constants
    public const string StrategyName = "SpecExt";
    #endregion Constants

    #region Internal static methods
    private static bool executeRule(
      Rule rule,
      RuleExecutionCollection executedRules,
      List<string> specVariables,
      bool specSet,
      bool checkCancel,
      ref bool isSuccess,
      out bool cancel)
    {
      Contract.Requires<ArgumentNullException>(rule != null, "rule");
      Contract.Requires<ArgumentNullException>(executedRules != null, "executedRules");

      cancel = false;

      // An already executed rule is never chosen again, whatever the other flags say.
      bool result = executedRules.IsExecuted(rule.Name);

      if (result)
      {
        return false;
      }

      // Once an earlier rule has matched, every later rule that has not been executed passes, and
      // cancel follows the set's ExistsIsCheckCancel.
      if (isSuccess)
      {
        cancel = checkCancel;
        return true;
      }

      // With no True executions, or with no rule in the set matching a spec variable, the spec
      // test is skipped.
      if (!specSet)
      {
        return true;
      }

      result = rule.SetVariables.ContainsAny(specVariables);

      if (result)
      {
        isSuccess = true;
        cancel = checkCancel;
      }

      return result;
    }
    #endregion Internal static methods

    protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");

      SelectionStrategyResult result = new SelectionStrategyResult();

      bool specSet = false;
      List<string> specVariables = new List<string>();
      RuleExecutionCollection executedRules = conflictingSet.Environment.SelectionStrategyContext;

      foreach (RuleExecution ruleExecution in executedRules.Items)
      {
        if (ruleExecution.ExecutionType == RuleExecutionType.True)
        {
          result.TrueRules.Add(ruleExecution.Rule.Name);
          specSet = true;
        }

        AddSpecVariables(ruleExecution.ExecutionType, specVariables, ruleExecution.Rule);
      }

      // When no rule in the set touches a spec variable, the spec filter is dropped and rules are
      // added regardless.
      bool ignoreSpecVariables = !conflictingSet.Any(ruleItem => ruleItem.SetVariables.ContainsAny(specVariables));

      if (ignoreSpecVariables)
      {
        specSet = false;
      }

      bool isSuccess = false;

      foreach (Rule ruleItem in conflictingSet)
      {
        bool cancel;

        bool execute = executeRule(ruleItem, executedRules, specVariables, specSet, conflictingSet.ExistsIsCheckCancel, ref isSuccess, out cancel);

        if (!execute)
        {
          continue;
        }

        bool isSpec = ruleItem.SetVariables.ContainsAny(specVariables);

        if (isSpec || ignoreSpecVariables)
        {
          result.Rules.Add(ruleItem);

          // The walk ends as final only when cancel checking applies to the set and this rule
          // itself has IsCheckCancel.
          if (cancel && ruleItem.IsCheckCancel)
          {
            result.IsFinal = true;
            break;
          }
        }

        // A rule already listed in the context's executions keeps the walk going; any other rule
        // becomes the sole selection, even one that failed the spec test above.
        if (ruleExecutionContains(conflictingSet.Environment.SelectionStrategyContext, ruleItem.Name))
        {
          continue;
        }

        result.Rules.Clear();
        result.Rules.Add(ruleItem);
        result.IsFinal = ruleItem.Final;
        break;
      }

      return result;
    }
  }
}
