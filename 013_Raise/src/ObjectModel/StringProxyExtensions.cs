namespace Raise.ObjectModel
{
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Defines commonly-used extensions for <see cref="StringProxy" /> values.
    /// </summary>
    public static class StringProxyExtensions
    {
    }
}
