/*
 * Enumerates ResourceSystem error categories; failed loads surface as LoadError.
 */
namespace Ralsavel.Resources
{
    public enum ResourceSystemExceptionType
    {
        Unknown,
        LoadError,
        LoadCrcError,
        SaveError
    }
}
