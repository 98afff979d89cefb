/*
 * Declares a callback taking a resource, a resource collection and an identifier key.
 */
namespace Ralsavel.Resources
{
    public delegate void ResourceAction(Resource resource,
        ResourceCollection collection, Identifier key);
}
