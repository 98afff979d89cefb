namespace SelreNor.Raise.Hardware.Extensions
{
    /// <summary>
    /// Contains useful extension methods for <see cref="IRobotHardwareOptions"/> interface.
    /// </summary>
    public static class IRobotHardwareOptionsExtensions
    {
        /// <summary>
        /// Converts to mutable. If the object is already mutable, then returns the same
        /// object. Otherwise, returns a new mutable object with the same property values
        /// as this object.
        /// </summary>
        /// <returns>Mutable object.</returns>
        public static RobotHardwareOptions AsMutable(this IRobotHardwareOptions options)
        {
            // Null maps to null instead of throwing, so these can be chained on optional options.
            if(options == null)
                return null;

            // An instance that is already mutable is returned as is, so changes made through the
            // result also change the caller's object.
            return (options is RobotHardwareOptions ?
                (RobotHardwareOptions) options :
                new RobotHardwareOptions(options));
        }

        /// <summary>
        /// Converts to readonly. If the object is already readonly, then returns the same object.
        /// Otherwise, returns a new readonly object with the same property values as this object.
        /// </summary>
        /// <returns>Readonly object.</returns>
        public static IRobotHardwareOptions AsReadOnly(this IRobotHardwareOptions options)
        {
            if(options == null)
                return null;

            // Only ReadOnlyRobotHardwareOptions is passed through. Any other implementation,
            // including a mutable one, is wrapped in a new read-only object.
            return (options is ReadOnlyRobotHardwareOptions ?
                options : new ReadOnlyRobotHardwareOptions(options));
        }
    }
}
