/*
 * The "SpecAny" selection strategy runs the shared spec selection and counts a rule as specific
 * when ContainsAny holds for its SetVariables against the collected spec variables.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
  public sealed class SpecAnySelectionStrategy : SelectionStrategy
  {
    #region Constants
    public const string StrategyName = "SpecAny";
    #endregion Constants

    protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");

      return ApplySpecStrategy(conflictingSet, (rule, specVariables) => rule.SetVariables.ContainsAny(specVariables), (rule, specVariables) => rule.AllSetVariables.ContainsAny(specVariables));
    }
  }
}
