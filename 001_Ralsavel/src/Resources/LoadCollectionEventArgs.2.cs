/*
 * Declares handler delegates for collection load events and cancelable object loads.
 */
namespace Ralsavel.Resources
{
    public delegate void LoadCollectionEventHandler(object sender, LoadCollectionEventArgs e);

    public delegate void LoadObjectCancelEventHandler(object sender, LoadObjectCancelEventArgs e);
}
