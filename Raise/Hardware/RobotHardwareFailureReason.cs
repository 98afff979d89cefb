namespace Raise.Hardware
{
    /// <summary>
    /// Represents reasons of failure of robot hardware.
    /// </summary>
    public enum RobotHardwareFailureReason
    {
        /// <summary>
        /// Failure reason is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Hardware system was damaged an robot stops working.
        /// </summary>
        Hardware,

        /// <summary>
        /// Action from system was not supported by hardware system.
        /// </summary>
        ActionNotSupported,

        /// <summary>
        /// Action was called in a state that does not allow it (e.g. before initialization).
        /// </summary>
        InvalidOperation,

        /// <summary>
        /// An error occurred in the software that drives the hardware.
        /// </summary>
        SoftwareError,

        /// <summary>
        /// Communication with the hardware failed.
        /// </summary>
        HardwareCommunicationError
    }
}
