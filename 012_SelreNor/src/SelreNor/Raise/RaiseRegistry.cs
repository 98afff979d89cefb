using SelreNor.Raise.Hardware;

namespace SelreNor.Raise
{
    /// <summary>
    /// Includes an entry point that gives access to any type of the Raise library.
    /// </summary>
    public static class RaiseRegistry
    {
        /// <summary>
        /// A single registry instance is created along with the type and shared by every caller.
        /// </summary>
        private static readonly HardwareRegistry hardwareRegistry = new HardwareRegistry();

        // Properties.

        /// <summary>
        /// Gets an entry point that gives access to hardware of the Raise library.
        /// </summary>
        /// <returns>An entry point that gives access to hardware of the Raise library.</returns>
        public static HardwareRegistry Hardware
        {
            get
            {
                return hardwareRegistry;
            }
        }
    }
}
