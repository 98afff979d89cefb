/*
 * Records one executed rule by name together with the id of the inference step that ran it, so
 * ExecutedRuleStack can group its entries by step.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Inference
{
  public sealed class ExecutedRule
  {
    #region Constructors
    public ExecutedRule(string ruleName, long stepId)
    {
      Contract.Requires<ArgumentNullException>(ruleName != null, "ruleName");
      Contract.Requires<ArgumentOutOfRangeException>(ruleName.Length > 0, "ruleName");
      // A step id of zero is accepted here, while InferenceStep requires a positive one.
      Contract.Requires<ArgumentOutOfRangeException>(stepId >= 0, "stepId");

      this.RuleName = ruleName;
      this.StepId = stepId;
    }
    #endregion Constructors

    #region Properties
    public string RuleName { get; private set; }

    public long StepId { get; private set; }
    #endregion Properties
  }
}
