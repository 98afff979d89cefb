namespace Raise.Hardware 
{
    /// <summary>
    /// Defines a failure reason for <see cref="RobotHardwareFailureException" />.
    /// </summary>
    public enum RobotHardwareFailureReason
    {
        /// <summary>
        /// The exception is not defined.
        /// </summary>
        Unknown,

        /// <summary>
        /// A hardware-related error occurred.
        /// </summary>
        Hardware,

        /// <summary>
        /// The requested action is not supported by the applied hardware settings and options.
        /// </summary>
        ActionNotSupported
    }
}
