/*
 * Enumerates the error categories a custom resource exception can carry.
 */
namespace Ralsavel.Resources
{
    public enum CustomResourceExceptionType
    {
        Unknown,
        CustomResourceProvider,
        UnknownCustomResource
    }
}
