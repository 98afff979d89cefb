using System.Diagnostics.Contracts;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Raised for custom resources that the provider cannot resolve.
    /// </summary>
    public delegate void UnknownCustomResourceEventHandler(
        object sender, UnknownCustomResourceEventArgs e);
}
