/*
 * Enumerates resource error categories; ResourceValueIndexer reports InvalidType for nested
 * default indexers.
 */
namespace Ralsavel.Resources
{
    public enum ResourceExceptionType
    {
        Unknown,
        ValueIndexerError,
        LoadError,
        SaveError,
        InvalidType,
        ResourceReadOnly
    }
}
