/*
 * Declares a contract to hook another object's handlers onto this object's events, or clear them.
 */
namespace Ralsavel.Resources
{
    public interface IManagedEvents
    {
        void SetupEvents(IManagedEvents obj);

        void ClearEvents();
    }
}
