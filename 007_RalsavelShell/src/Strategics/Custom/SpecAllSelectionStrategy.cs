/*
 * The "SpecAll" selection strategy runs the shared spec selection and counts a rule as specific
 * only when ContainsAll holds for its SetVariables against the collected spec variables.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Strategics.Custom
{
  public sealed class SpecAllSelectionStrategy : SelectionStrategy
  {
    #region Constants
    public const string StrategyName = "SpecAll";
    #endregion Constants

    protected override SelectionStrategyResult applyStrategy(ConflictingSet conflictingSet)
    {
      Contract.Requires<ArgumentNullException>(conflictingSet != null, "conflictingSet");

      return ApplySpecStrategy(conflictingSet, (rule, specVariables) => rule.SetVariables.ContainsAll(specVariables), (rule, specVariables) => rule.AllSetVariables.ContainsAll(specVariables));
    }
  }
}
