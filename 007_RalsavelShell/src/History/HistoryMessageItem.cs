/*
 * A history message item with static lookups that map a message type to its text prefix and to the
 * stream it belongs to.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Ralsavel.Shared;
using Ralsavel.Shell.Shared;
using Ralsavel.Resources.Properties;
using ExceptionMessages = Ralsavel.Shell.Shared.ShellKeys.Strings.Namespaces.ExceptionMessages;

namespace Ralsavel.Shell.History
{
  public class HistoryMessageItem : HistoryMessageBaseItem
  {
    #region Methods
    public static string GetTypePrefix(HistoryMessageType infoType)
    {
      string result;

      switch (infoType)
      {
        // Only ExceptionMessage has a prefix here; every other type throws
        // InvalidOperationException.
        case HistoryMessageType.ExceptionMessage:
          result = ShellKeys.Strings.Namespaces.HistoryMessages.ExceptionMessagePrefix;
          break;
        default:
          throw new InvalidOperationException();
      }

      return result;
    }

    public static HistoryMessageStreamType GetTypeStream(HistoryMessageType infoType)
    {
      HistoryMessageStreamType result;

      switch (infoType)
      {
        case HistoryMessageType.ExceptionMessage:
          result = HistoryMessageStreamType.NotificationException;
          break;
        default:
          // Every other type is converted to its integer value and passed to
          // HistoryMessageInfoType, which supplies the stream.
          HistoryMessageInfoType translatedInfoType = new HistoryMessageInfoType((int)infoType);
          result = translatedInfoType.StreamType;
          break;
      }

      return result;
    }
    #endregion Methods
  }
}
