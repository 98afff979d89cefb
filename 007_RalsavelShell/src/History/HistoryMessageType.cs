/*
 * Severity of a history message: info, warning or error.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryMessageType
    {
        Info,

        Warning,

        Error
    }
}
