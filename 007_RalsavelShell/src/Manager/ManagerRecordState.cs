/*
 * State a manager record is in: either idle or processing.
 */
namespace Ralsavel.Shell.Manager
{
    public enum ManagerRecordState
    {
        Idle,

        Processing
    }
}
