/*
 * Info kinds recorded in history, such as success and restarts.
 */
namespace Ralsavel.Shell.History
{
    public enum HistoryInfoType
    {
        Unknown,

        Success,

        Restart,
        
        RestartMaxCount
    }
}
