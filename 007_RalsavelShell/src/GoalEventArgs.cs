/*
 * Event data carrying the goal whose achieved state changed.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Ralsavel.Shell
{
  public sealed class GoalEventArgs : EventArgs
  {
    #region Properties
    public Goal Goal { get; private set; }
    #endregion Properties
  }
}
