using System;
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Provides a common interface for hardware options.
    /// </summary>
    public interface IRobotHardwareOptions : IEquatable<IRobotHardwareOptions>
    {
        /// <summary>
        /// Gets the serial COM-port to robot connects across.
        /// </summary>
        byte ComPort { get; }

        /// <summary>
        /// Gets the distance at which the robot detects an obstacle.
        /// </summary>
        Distance ObstacleDistance { get; }

        /// <summary>
        /// Gets the distance to wheel 1 revolution.
        /// </summary>
        Distance WheelRunDistance { get; }

        /// <summary>
        /// Gets the wheel balance.
        /// </summary>
        float WheelBalance { get; }

        /// <summary>
        /// Gets the number of tachometer-meter ticks to complete revolution to left.
        /// </summary>
        ushort LeftTurnTacho { get; }

        /// <summary>
        /// Gets the number of tachometer-meter ticks to complete revolution to right.
        /// </summary>
        ushort RightTurnTacho { get; }

        /// <summary>
        /// Gets supposed wheels power.
        /// </summary>
        sbyte SupposedPower { get; }

        /// <summary>
        /// Gets an obstacle detection time.
        /// </summary>
        Time ObstacleDetectionTime { get; }

        /// <summary>
        /// Gets the time to wheel 1 revolution.
        /// </summary>
        Time WheelRunTime { get; }

        /// <summary>
        /// Gets the time of left revolution.
        /// </summary>
        Time LeftTurnTime { get; }

        /// <summary>
        /// Gets the time of right revolution.
        /// </summary>
        Time RightTurnTime { get; }
    }
}
