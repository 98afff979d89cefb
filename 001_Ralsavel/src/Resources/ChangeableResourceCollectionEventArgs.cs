/*
 * Declares the plain and cancelable event handler delegates for resource collection events.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    public delegate void ResourceCollectionEventHandler(object sender, ResourceCollectionEventArgs e);

    public delegate void ResourceCollectionCancelEventHandler(object sender, ResourceCollectionCancelEventArgs e);
}
