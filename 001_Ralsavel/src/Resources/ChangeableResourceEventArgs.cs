/*
 * Declares plain and cancelable event handler delegates for single-resource events.
 */
using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    public delegate void ResourceEventHandler(object sender, ResourceEventArgs e);

    public delegate void ResourceCancelEventHandler(object sender, ResourceCancelEventArgs e);
}
