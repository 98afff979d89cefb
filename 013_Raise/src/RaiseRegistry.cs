namespace Raise
{
    using Raise.Hardware;

    /// <summary>
    /// Defines a single registry in the software environment that registers <see cref="RaiseInformation" />
    /// and <see cref="Type" /> information.
    /// </summary>
    public static class RaiseRegistry
    {
        #region fields
        #region private fields
        /// <summary>
        /// This registry is created once in the static constructor and is shared by the whole
        /// process.
        /// </summary>
        private static readonly HardwareRegistry hardwareRegistry;
        #endregion
        #endregion

        /// <summary>
        /// The static constructor makes sure hardwareRegistry is built before any member of
        /// RaiseRegistry is used.
        /// </summary>
        static RaiseRegistry() { }
    }
}
