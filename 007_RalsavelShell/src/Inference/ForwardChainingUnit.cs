/*
 * Forward-chaining inference that repeatedly gathers known variables and the rules whose predicate
 * holds, lets the environment's selection strategy build a conflicting set for a new history step,
 * and records that step in the inference history. Rule execution items marked successful are
 * pushed onto an executed-rule stack and checked for cycles. A positive rollback count ends the
 * pass with a Rollback result; otherwise the successful items are removed and the search repeats
 * until it finds no rules. A stored InferenceStep can be resumed from its conflicting set or by
 * searching again.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.Strategics;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Messages;
using Ralsavel.Resources.Properties;
using MetadataInference = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.MetadataInference;

namespace Ralsavel.Shell.Inference
{
  public sealed class ForwardChainingUnit : InferenceUnit
  {
    #region Fields
    private readonly ExecutedRuleStack executedRules;
    #endregion Fields

    #region Properties
    private ExecutedRuleStack ExecutedRules
    {
      get
      {
        return this.executedRules;
      }
    }

    public bool CanSetSuccess { get; private set; }
    #endregion Properties

    #region Methods
    private void SetSuccess(bool success)
    {
      // Sets Success on every rule execution item in the environment, not only on those of one
      // step.
      foreach (RuleExecutionItem ruleExecutionItem in this.Environment.RuleExecutionItemCollection)
      {
        ruleExecutionItem.Success = success;
      }
    }

    private InferenceCycleResult ExecuteRules(InferenceStep inferenceStep)
    {
      Contract.Requires<ArgumentNullException>(inferenceStep != null, "inferenceStep");

      int rolbackCount;
      InferenceCycleResult result = new InferenceCycleResult(inferenceStep, InferenceCycleAction.Conitinue, 0);

      foreach (RuleExecutionItem ruleExecutionItem in this.Environment.RuleExecutionItemCollection)
      {
        ExecutedRule executedRule = new ExecutedRule(ruleExecutionItem.Rule.Name, inferenceStep.StepId);

        // Items not marked successful are skipped and stay in the collection for later steps.
        if (!ruleExecutionItem.IsSuccess)
        {
          continue;
        }

        this.ExecutedRules.Push(executedRule);

        // The check runs after each push, so it sees the stack including this rule; a positive
        // count stops the loop at once and leaves the later items unpushed.
        rolbackCount = this.ExecutedRules.FindCircularity(inferenceStep.CircularityParameters);

        if (rolbackCount > 0)
        {
          result = new InferenceCycleResult(inferenceStep, InferenceCycleAction.Rollback, rolbackCount);
          break;
        }
      }

      // On Rollback the successful items stay in the collection; otherwise every item marked
      // successful is removed, each of them having been pushed above.
      if (result.Action != InferenceCycleAction.Rollback)
      {
        this.Environment.RuleExecutionItemCollection.RemoveAll(ruleExecutionItem => ruleExecutionItem.IsSuccess);
      }

      return result;
    }

    private InferenceCycleResult ExecuteRules(long stepId, CircularityParameters circularityParameters, ICollection<Rule> rules, IEnumerable<Variable> findVariables = null, IEnumerable<Rule> findRules = null)
    {
      Contract.Requires<ArgumentOutOfRangeException>(stepId > 0, "stepId");
      Contract.Requires<ArgumentNullException>(circularityParameters != null, "circularityParameters");
      Contract.Requires<ArgumentNullException>(rules != null, "rules");

      // Each call opens a new history step before selection, so an empty rule list still produces
      // a step.
      Step step = this.Environment.Steps.AddStep();
      // The strategy receives the candidate rules together with the current find lists, and the
      // conflicting set it returns is stored on the step.
      ConflictingSet conflictingSet = this.Environment.SelectionStrategyContext.ApplyStrategy(rules, findVariables, findRules);
      InferenceStep inferenceStep = new InferenceStep(step, conflictingSet, findVariables, findRules, stepId, circularityParameters);
      this.Environment.InferenceHistory.WriteInferenceData(inferenceStep);
      InferenceCycleResult result = this.ExecuteRules(inferenceStep);
      return result;
    }

    private void FindVariables(ICollection<Variable> findVariables)
    {
      // The target is cleared first, so it ends up empty when the current knowledge is not a
      // RuleSet.
      findVariables.Clear();

      RuleSet ruleSet = this.Environment.InferenceMachine.GetKnowledge() as RuleSet;

      if (ruleSet == null)
      {
        return;
      }

      // Keeps the English localizable names, at the current confidence, for which ruleSet.IsKnown
      // holds, and then maps each of them to its Variable.
      string[] notEmptyVariableNames = 
      (
        from variableName in ruleSet.Metadata.GetReader().GetLocalizableNames(Language.English, this.Environment.ConfidenceContext.GetConfidence())
        where ruleSet.IsKnown(variableName)
        select variableName
      )
      .ToArray();

      foreach (string variableName in notEmptyVariableNames)
      {
        findVariables.Add(ruleSet.Variables[variableName]);
      }
    }

    #region Internal methods
    private List<Rule> FindRules(ICollection<Variable> findVariables, ICollection<Rule> findRules)
    {
      Contract.Requires<ArgumentNullException>(findVariables != null, "findVariables");
      Contract.Requires<ArgumentNullException>(findRules != null, "findRules");

      RuleSet ruleSet = this.Environment.InferenceMachine.GetKnowledge() as RuleSet;

      // Without a RuleSet, both find lists are cleared and an empty list is returned, which lets
      // the search loops stop after one more step.
      if (ruleSet == null)
      {
        findVariables.Clear();
        findRules.Clear();
        return new List<Rule>();
      }

      string[] notEmptyVariableNames = ruleSet.Metadata.GetReader().GetLocalizableNames(Language.English, this.Environment.ConfidenceContext.GetConfidence()).Where(variableName => ruleSet.IsKnown(variableName)).ToArray();
      findVariables.Clear();

      foreach (string variableName in notEmptyVariableNames)
      {
        findVariables.Add(ruleSet.Variables[variableName]);
      }

      // The candidates are the rules whose PredicateStatement returns true, in the rule set's
      // order.
      List<Rule> result = ruleSet.Where(item => item.PredicateStatement()).ToList();
      return result;
    }

    private InferenceCycleResult ExecuteFindRules(long stepId, CircularityParameters circularityParameters, ICollection<Variable> findVariables, ICollection<Rule> findRules)
    {
      Contract.Requires<ArgumentOutOfRangeException>(stepId > 0, "stepId");
      Contract.Requires<ArgumentNullException>(circularityParameters != null, "circularityParameters");
      Contract.Requires<ArgumentNullException>(findVariables != null, "findVariables");
      Contract.Requires<ArgumentNullException>(findRules != null, "findRules");

      InferenceCycleResult result;

      // Each pass refreshes the lists and runs one step under the same stepId. The loop stops on
      // any action other than Conitinue, or after ending a step whose pass found no rules; for
      // example, passes that find 3, 1 and then 0 rules run three steps.
      while (true)
      {
        this.FindVariables(findVariables);
        List<Rule> rules = this.FindRules(findVariables, findRules);
        result = this.ExecuteRules(stepId, circularityParameters, rules, findVariables, findRules);

        if (result.Action != InferenceCycleAction.Conitinue)
        {
          break;
        }

        // EndStatement is reached only on Conitinue, so a Rollback result returns without it being
        // called on its step.
        result.InferenceStep.Step.EndStatement();

        if (rules.Count == 0)
        {
          break;
        }
      }

      return result;
    }

    private InferenceCycleResult ExecuteFindRules(InferenceStep inferenceStep)
    {
      Contract.Requires<ArgumentNullException>(inferenceStep != null, "inferenceStep");

      InferenceCycleResult result;
      List<Variable> findVariables = inferenceStep.InferenceImplementationArguments.FindVariables.ToList();
      List<Rule> findRules = inferenceStep.InferenceImplementationArguments.FindRules.ToList();

      while (true)
      {
        // The rules found here go to a new step under the stored step's id and parameters, and
        // findVariables keeps what FindRules refreshed for the next pass.
        List<Rule> rules = this.FindRules(findVariables, findRules);
        result = this.ExecuteRules(inferenceStep.StepId, inferenceStep.CircularityParameters, rules, findVariables, findRules);

        if (result.Action != InferenceCycleAction.Conitinue)
        {
          break;
        }

        result.InferenceStep.Step.EndStatement();

        if (rules.Count == 0)
        {
          break;
        }
      }

      return result;
    }

    private InferenceCycleResult InferenceCycle(long stepId, CircularityParameters circularityParameters)
    {
      Contract.Requires<ArgumentOutOfRangeException>(stepId > 0, "stepId");
      Contract.Requires<ArgumentNullException>(circularityParameters != null, "circularityParameters");

      // Fresh, empty lists are created for each cycle, and ExecuteFindRules fills them before the
      // first step.
      Collection<Variable> findVariables = new Collection<Variable>();
      Collection<Rule> findRules = new Collection<Rule>();

      InferenceCycleResult result = this.ExecuteFindRules(stepId, circularityParameters, findVariables, findRules);
      return result;
    }

    private InferenceCycleResult ContinueInferenceCycle(InferenceStep inferenceStep)
    {
      Contract.Requires<ArgumentNullException>(inferenceStep != null, "inferenceStep");

      List<Rule> findRules = inferenceStep.InferenceImplementationArguments.FindRules.ToList();
      // A stored step with a non-empty conflicting set is executed as it stands; an empty set
      // restarts the search under the same step id and parameters.
      InferenceCycleResult result = inferenceStep.InferenceImplementationArguments.ConflictingSet.Any()
        ? this.ExecuteRules(inferenceStep)
        : this.ExecuteFindRules(inferenceStep.StepId, inferenceStep.CircularityParameters, inferenceStep.InferenceImplementationArguments.FindVariables.ToList(), findRules);
      return result;
    }
    #endregion Internal methods
    #region Override methods
    protected override bool processInference()
    {
      // Every item's Success is reset to false once, before the base inference runs, and the flag
      // is then cleared so later calls skip the reset.
      if (this.CanSetSuccess)
      {
        this.SetSuccess(false);
        this.CanSetSuccess=false;
      }

      bool result = base.processInference();
      return result;
    }
    #endregion Override methods
    #endregion Methods
  }
}
