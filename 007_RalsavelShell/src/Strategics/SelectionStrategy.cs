/*
 * Base class for selection strategies: ApplyStrategy checks its argument and defers to the
 * subclass's applyStrategy. Two shared helpers serve the spec-based strategies. AddSpecVariables
 * collects the variables set by rules whose executions are not False, and ApplySpecStrategy uses
 * those variables to filter the conflicting set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics
{
  public abstract class SelectionStrategy : Strategy, ISelectionStrategy
  {
    #region Methods
    public SelectionStrategyResult ApplyStrategy(ConflictingSet conflictingSet)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");

      return this.applyStrategy(conflictingSet);
    }
    #endregion Methods
    
    #region External methods
    protected abstract SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet);
    #endregion External methods

    #region Internal static methods
    protected internal static SelectionStrategyResult ApplySpecStrategy(
      ConflictingSet conflictingSet,
      Func<Rule, IEnumerable<string>, bool> contains,
      Func<Rule, IEnumerable<string>, bool> containsAll)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");
      Contract.Requires<ArgumentNullException>(contains != null, "contains");
      Contract.Requires<ArgumentNullException>(containsAll != null, "containsAll");

      SelectionStrategyResult result = new SelectionStrategyResult();
      List<string> specVariables = new List<string>();

      foreach (RuleExecution ruleExecution in conflictingSet.Environment.SelectionStrategyContext.Items)
      {
        if (ruleExecution.ExecutionType == RuleExecutionType.True)
        {
          // True executions are listed by rule name in the result, alongside the selected rules.
          result.TrueRules.Add(ruleExecution.Rule.Name);
        }

        AddSpecVariables(ruleExecution.ExecutionType, specVariables, ruleExecution.Rule);
      }

      // If no rule passes the contains test, the filter is dropped and every rule counts as
      // specific.
      bool ignoreSpecVariables = !conflictingSet.Any(rule => contains(rule, specVariables));

      foreach (Rule rule in conflictingSet)
      {
        bool isSpec = ignoreSpecVariables || contains(rule, specVariables);

        if (isSpec)
        {
          result.Rules.Add(rule);
        }
        else
        {
          continue;
        }

        // A rule that already has an execution in the context is kept, and the loop moves on. The
        // first specific rule without one replaces all rules added so far and alone decides
        // IsFinal; for example, with specific rules A, B and C where only C lacks an execution,
        // the result is just C.
        if (ruleExecutionContains(conflictingSet.Environment.SelectionStrategyContext, rule.Name))
        {
          continue;
        }

        result.Rules.Clear();
        result.IsFinal = rule.Final;
        result.Rules.Add(rule);
        break;
      }

      return result;
    }

    protected internal static void AddSpecVariables(
      RuleExecutionType ruleExecutionType,
      List<string> specVariables,
      Rule rule)
    {
      Contract.Requires<ArgumentNullException>(specVariables != null, "specVariables");
      Contract.Requires<ArgumentNullException>(rule != null, "rule");

      // Executions of type False add nothing; other types add each set variable once, so the list
      // keeps no duplicates and stays in first-seen order.
      if (ruleExecutionType == RuleExecutionType.False)
      {
        return;
      }

      foreach (string setVariableName in rule.SetVariables)
      {
        if (!specVariables.Contains(setVariableName))
        {
          specVariables.Add(setVariableName);
        }
      }
    }
    #endregion Internal static methods
  }
}
