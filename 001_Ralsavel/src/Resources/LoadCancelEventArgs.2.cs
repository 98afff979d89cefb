/*
 * Declares plain and cancelable event handler delegates for load events.
 */
namespace Ralsavel.Resources
{
    public delegate void LoadEventHandler(object sender, LoadEventArgs e);

    public delegate void LoadCancelEventHandler(object sender, LoadCancelEventArgs e);
}
