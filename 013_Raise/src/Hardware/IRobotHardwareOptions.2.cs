namespace Raise.Hardware 
{
    using System;
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    /// <summary>
    /// Enables you to set up hardware configuration for your personalized Raise robot.
    /// </summary>
    [ContractClass(typeof(IRobotHardwareOptionsContract))]
    public interface IRobotHardwareOptions : IEquatable<IRobotHardwareOptions>
    {
        #region comport
        /// <summary>
        /// Gets the number of the comport that the hardware driver is connected to.
        /// </summary>
        byte ComPort { get; }
        #endregion

        #region distances
        /// <summary>
        /// Gets the minimum amount of distance between the robot and any possible obstacle; that's not valid for the
        /// robot to face.
        /// </summary>
        Distance ObstacleDistance { get; }

        /// <summary>
        /// Gets the amount of distance that the robot walks in 1 cycle.
        /// </summary>
        Distance WheelRunDistance { get; }
        #endregion

        #region misc.
        /// <summary>
        /// Gets the multiplier-ratio of the right wheel to that of the left wheel to level off the wheel run behavior.
        /// </summary>
        float WheelBalance { get; }
        #endregion

        #region tacho values
        /// <summary>
        /// Gets the amount of motor counts to turn the robot by a specified amount of left turn angle.
        /// </summary>
        ushort LeftTurnTacho { get; }

        /// <summary>
        /// Gets the amount of motor counts to turn the robot by a specified amount of right turn angle.
        /// </summary>
        ushort RightTurnTacho { get; }
        #endregion

        #region motor powers
        /// <summary>
        /// Gets the default power of the deferential drive gears.
        /// </summary>
        sbyte SupposedPower { get; }
        #endregion

        #region timespans
        /// <summary>
        /// Gets the time to be used when detecting obstacles.
        /// </summary>
        Time ObstacleDetectionTime { get; }

        /// <summary>
        /// Gets the amount of time that the robot walks in 1 cycle.
        /// </summary>
        Time WheelRunTime { get; }

        /// <summary>
        /// Gets the amount of time to turn the robot by a specified amount of left turn angle.
        /// </summary>
        Time LeftTurnTime { get; }

        /// <summary>
        /// Gets the amount of time to turn the robot by a specified amount of right turn angle.
        /// </summary>
        Time RightTurnTime { get; }
        #endregion
    }
}
