/*
 * A history message item that keeps the exception it reports.
 */
using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
  public sealed class HistoryExceptionItem : HistoryMessageItem
  {
    #region Properties
    public Exception Exception { get; private set; }
    #endregion Properties
  }
}
