/*
 * The immutable outcome of one inference pass: the step it ran in, the action to take next, and a
 * non-negative rollback count that defaults to 0.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Inference
{
  public sealed class InferenceCycleResult
  {
    #region Constructors
    public InferenceCycleResult(InferenceStep inferenceStep, InferenceCycleAction action, int rollbackCount = 0)
    {
      Contract.Requires<ArgumentOutOfRangeException>(rollbackCount >= 0, "rollbackCount");

      this.InferenceStep = inferenceStep;
      this.Action = action;
      this.RollbackCount = rollbackCount;
    }
    #endregion Constructors

    #region Properties
    public InferenceStep InferenceStep { get; private set; }

    public InferenceCycleAction Action { get; private set; }

    public int RollbackCount { get; private set; }
    #endregion Properties
  }
}
