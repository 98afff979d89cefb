/*
 * Declares a callback taking a resource collection and an identifier key.
 */
namespace Ralsavel.Resources
{
    public delegate void ResourceCollectionAction(
        ResourceCollection collection, Identifier key);
}
