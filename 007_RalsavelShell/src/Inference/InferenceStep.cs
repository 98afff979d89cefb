/*
 * A snapshot of one inference step: the history step, the conflicting set the selection strategy
 * produced for it, a positive step id, and the circularity parameters, which are the only part
 * that can be replaced later.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Strategics;
using Ralsavel.Shell.History;
using Ralsavel.Shared;

namespace Ralsavel.Shell.Inference
{
  public sealed class InferenceStep
  {
    #region Fields
    private CircularityParameters circularityParameters;
    #endregion Fields

    #region Constructors
    public InferenceStep(Step step, ConflictingSet conflictingSet, IEnumerable<Variable> findVariables, IEnumerable<Rule> findRules, long stepId, CircularityParameters circularityParameters)
    {
      Contract.Requires<ArgumentNullException>(step != null, "step");
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");
      // Step ids must be above zero here, as they are in the ForwardChainingUnit methods that pass
      // them in.
      Contract.Requires<ArgumentNullException>(stepId > 0, "stepId");
      Contract.Requires<ArgumentNullException>(circularityParameters != null, "циклпараметр");

      this.Step = step;
      this.ConflictingSet = conflictingSet;
      this.StepId = stepId;
      this.CircularityParameters = circularityParameters;
    }
    #endregion Constructors

    #region Properties
    public Step Step { get; private set; }

    public ConflictingSet ConflictingSet { get; private set; }

    public long StepId { get; private set; }

    [KnowledgeExecutionProhibited]
    public CircularityParameters CircularityParameters
    {
      get
      {
        return this.circularityParameters;
      }
      set
      {
        // Replacement parameters must be non-null, which keeps the constructor's rule that a step
        // always has parameters.
        Contract.Requires<ArgumentNullException>(value != null, "value");

        this.circularityParameters = value;
      }
    }
    #endregion Properties
  }
}
