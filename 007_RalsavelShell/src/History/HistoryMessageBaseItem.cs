/*
 * A history item whose text is built according to the item's mode: joined with a prefix, indented
 * by the step index, or returned bare.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Shared;
using Ralsavel.Shell.Shared;
using Ralsavel.Resources.Properties;
using Namespaces = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces;
using Variables = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.Variables;
using Rules = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.Rules;
using Metadata = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.Metadata;
using Metarules = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.Metarules;
using MetadataInference = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.MetadataInference;
using HistoryMessages = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.HistoryMessages;
using Checks = Ralsavel.Shell.Shared.ShellKeys.Strings.Types.Checks;

namespace Ralsavel.Shell.History
{
  public class HistoryMessageBaseItem : HistoryItem
  {
    #region Properties
    public string Message { get; private set; }

    public string MessagePrefix { get; private set; }

    public HistoryMessageStreamType MessageStreamType { get; private set; }
    #endregion Properties

    protected override string getMessage()
    {
      switch (this.Mode)
      {
        case HistoryMode.Normal:
          return string.Join(HistoryMessage.Separator, this.MessagePrefix, this.Message);
        case HistoryMode.IndentOnly:
          // The indent width is twice the step index plus one, so index 0 gives one indent
          // character and index 2 gives five; the indent is then joined to the message with the
          // separator.
          return string.Join(HistoryMessage.Separator, new string(HistoryMessage.IndentChar, (this.Step.GetIndex() * 2) + 1), this.Message);
        case HistoryMode.NoIndentation:
          return this.Message;
        default:
          // Any other mode value, such as an integer cast to HistoryMode that matches no member,
          // throws ArgumentOutOfRangeException.
          throw new ArgumentOutOfRangeException("mode");
      }
    }
  }
}
