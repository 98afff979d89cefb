/*
 * Enumerates error categories for resource collection exceptions; ResourceSystem reports
 * InvalidArgument when a stream lacks read or write access.
 */
namespace Ralsavel.Resources
{
    public enum ResourceCollectionExceptionType
    {
        Unknown,
        CollectionReadOnly,
        LoadError,
        LoadCrcError,
        SaveError,
        InvalidResourceId,
        InvalidCollectionId,
        InvalidArgument,
        InvalidAssignment,
        InvalidPath
    }
}
