using System;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Represents rotation direction.
    /// </summary>
    [Serializable]
    public enum RotationDirection
    {
        /// <summary>
        /// Specifies clockwise rotation.
        /// </summary>
        Clockwise,

        /// <summary>
        /// Specifies couter-clockwise rotation.
        /// </summary>
        CounterClockwise,
    }

    /// <summary>
    /// Represents movement direction.
    /// </summary>
    [Serializable]
    public enum MovementDirection
    {
        /// <summary>
        /// Specifies forward movement direction.
        /// </summary>
        Forward,

        /// <summary>
        /// Specifies backward movement direction.
        /// </summary>
        Backward,
    }

    /// <summary>
    /// Defines the reasons why the robot hardware interaction failed.
    /// </summary>
    public enum RobotHardwareFailureReason
    {
        /// <summary>
        /// Specifies unknown failure reason.
        /// </summary>
        /// <remarks>Such errors are thrown when no robot hardware specific information understood.</remarks>
        Unknown = default(int),

        /// <summary>
        /// Specifies hardware-related failure reason.
        /// </summary>
        /// <remarks>Such errors are thrown when low-level robots errors has occurred.</remarks>
        Hardware,

        /// <summary>
        /// Specifies hardware does not support the specified action.
        /// </summary>
        /// <remarks>Such errors are thrown when specified command/action is not supported by hardware</remarks>
        ActionNotSupported,
    }
}
