namespace SelreNor.Raise.Hardware
{
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Provides access to predefined robot hardware with <see cref="Engine"/> management and <see cref="Sensor"/> data receiving
    /// used when robot's hardware in non-operational status.
    /// </summary>
    public static class RobotInvalidHardware
    {
        /// <summary>
        /// Gets an invalid robot's rotation engine.
        /// </summary>
        public static IRobotEngine Engine
        {
            // Always returns the same shared instance, so a reference comparison with it can tell
            // whether the hardware has been set up.
            get { return NullObjectEngine.Instance; }
        }

        /// <summary>
        /// Gets an invalid robot's hardware sensor.
        /// </summary>
        public static IRobotSensor Sensor
        {
            get { return NullObjectSensor.Instance; }
        }
    }
}
