/*
 * Declares the event handler delegate that receives LoadResourceEventArgs.
 */
namespace Ralsavel.Resources
{
    public delegate void LoadResourceEventHandler(object sender, LoadResourceEventArgs e);
}
