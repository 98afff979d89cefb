/*
 * Stream a history message belongs to: default, error or notification exception.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryMessageStreamType
    {
        Default,

        Error,

        NotificationException
    }
}
