/*
 * A history message item holding a rollback count, with a static helper that renders such a count
 * through a resource template.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.Shell.Shared;
using Ralsavel.Resources.Properties;
using CircularityString = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.HistoryMessages.CircularityString;

namespace Ralsavel.Shell.History
{
  public sealed class HistoryCircularityItem : HistoryMessageItem
  {
    #region Properties
    public int RollbackCount { get; private set; }
    #endregion Properties

    #region Methods
    public static string GetCircularityString(int rollbackCount)
    {
      Contract.Requires<ArgumentOutOfRangeException>(rollbackCount >= 0, "rollbackCount");

      // The count is substituted for the template's {0} placeholder; zero is accepted and still
      // produces a message.
      string result = string.Format(CircularityString.Template, rollbackCount);
      return result;
    }
    #endregion Methods
  }
}
