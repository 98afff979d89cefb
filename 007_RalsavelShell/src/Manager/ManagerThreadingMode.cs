/*
 * Threading mode choices for the manager: auto parallel, single parallel or sequential.
 */
namespace Ralsavel.Shell.Manager
{
    public enum ManagerThreadingMode
    {
        AutoParallel,

        SingleParallel,

        Sequential
    }
}
