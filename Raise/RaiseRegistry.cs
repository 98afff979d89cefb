using System.Diagnostics.Contracts;
using Raise.Hardware;

namespace Raise
{
    /// <summary>
    /// Retrieves specific registries of Raise#. A registry is used to register
    /// items, as devices, sensors, etc.
    /// </summary>
    public static class RaiseRegistry
    {
        /// <summary>
        /// One registry is shared by the whole process and is built when the type is first used.
        /// </summary>
        private static readonly HardwareRegistry hardwareRegistry = new HardwareRegistry();
        /// <summary>
        /// Gets a registry of all possible <see cref="IRobotHardware"/> items.
        /// </summary>
        public static HardwareRegistry Hardware
        {
            get
            {
                // The Ensures lets callers use the registry without a null check.
                var result = hardwareRegistry;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
