namespace Raise.Hardware 
{
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Defines a repository for globally registered types for all hardware and software operations of the raise
    /// framework.
    /// </summary>
    public interface IHardwareBindingHelper
    {
        /// <summary>
        /// Returns a <see cref="RegistryKey" /> to register as a hardware binding helper type.
        /// </summary>
        /// <returns>A <see cref="RegistryKey" /> to register as a hardware binding helper type.</returns>
        RegistryKey RegisterType();
    }
}
