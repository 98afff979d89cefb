using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{
    /// <summary>
    /// Base class of robot hardware options.
    /// </summary>
    public interface IRobotHardwareOptions : IEquatable<IRobotHardwareOptions>
    {
        /// <summary>
        /// Gets COM port.
        /// </summary>
        /// <value>
        /// COM port.
        /// </value>
        byte ComPort { get; }

        /// <summary>
        /// Gets obstacle distance.
        /// </summary>
        /// <value>
        /// Obstacle distance.
        /// </value>
        Distance ObstacleDistance { get; }

        /// <summary>
        /// Gets wheel run distance.
        /// </summary>
        /// <value>
        /// Wheel run distance.
        /// </value>
        Distance WheelRunDistance { get; }

        /// <summary>
        /// Gets wheel balance.
        /// </summary>
        /// <value>
        /// Wheel balance.
        /// </value>
        float WheelBalance { get; }

        /// <summary>
        /// Gets the turn tacho to turn left 90 degrees.
        /// </summary>
        /// <value>
        /// The turn tacho.
        /// </value>
        ushort LeftTurnTacho { get; }

        /// <summary>
        /// Gets the turn tacho to turn right 90 degrees.
        /// </summary>
        /// <value>
        /// The turn tacho.
        /// </value>
        ushort RightTurnTacho { get; }

        /// <summary>
        /// Gets supposed power.
        /// </summary>
        /// <value>
        /// Supposed power.
        /// </value>
        sbyte SupposedPower { get; }

        /// <summary>
        /// Gets obstacle detection time.
        /// </summary>
        /// <value>
        /// Obstacle detection time.
        /// </value>
        Time ObstacleDetectionTime { get; }

        /// <summary>
        /// Gets wheel run time.
        /// </summary>
        /// <value>
        /// Wheel run time.
        /// </value>
        Time WheelRunTime { get; }

        /// <summary>
        /// Gets left turn time.
        /// </summary>
        /// <value>
        /// Turn time.
        /// </value>
        Time LeftTurnTime { get; }

        /// <summary>
        /// Gets right turn time.
        /// </summary>
        /// <value>
        /// Turn time.
        /// </value>
        Time RightTurnTime { get; }
    }

    /// <summary>
    /// Extensions for <see cref="IRobotHardwareOptions"/> interface.
    /// </summary>
    public static class IRobotHardwareOptionsExtensions
    {
        /// <summary>
        /// Indicates whether this instance and a specified <see cref="IRobotHardwareOptions"/> object represent the same value.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="other">An <see cref="IRobotHardwareOptions"/> object to compare to this instance.</param>
        /// <returns>
        /// true if <paramref name="other"/> is equal to this instance; otherwise, false.
        /// </returns>
        public static bool Equals(IRobotHardwareOptions options, IRobotHardwareOptions other)
        {
            // Covers two nulls and self-comparison, returning true before any property is read.
            if (ReferenceEquals(options, other))
                return true;

            // Only one side is null here. It compares unequal to any instance and never throws.
            if (options == null || other == null)
                return false;

            // Scalars use ==, so for float a NaN balance never equals itself while 0 and -0
            // compare equal. Distance and Time values use their own Equals. The chain stops at the
            // first difference, so later getters are not read.
            return options.ComPort == other.ComPort &&
                   options.WheelBalance == other.WheelBalance &&
                   options.LeftTurnTacho == other.LeftTurnTacho &&
                   options.RightTurnTacho == other.RightTurnTacho &&
                   options.SupposedPower == other.SupposedPower &&
                   options.ObstacleDistance.Equals(other.ObstacleDistance) &&
                   options.WheelRunDistance.Equals(other.WheelRunDistance) &&
                   options.ObstacleDetectionTime.Equals(other.ObstacleDetectionTime) &&
                   options.WheelRunTime.Equals(other.WheelRunTime) &&
                   options.LeftTurnTime.Equals(other.LeftTurnTime) &&
                   options.RightTurnTime.Equals(other.RightTurnTime);
        }

        /// <summary>
        /// Returns the hash code for this <see cref="IRobotHardwareOptions"/>.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <returns>
        /// A 32-bit signed integer hash code.
        /// </returns>
        public static int GetHashCode(IRobotHardwareOptions options)
        {
            // Unlike Equals, a null argument throws here instead of producing a value.
            if (options == null)
                throw new ArgumentNullException("options");

            // XOR is order-independent, so listing the properties in another order gives the same
            // hash. Terms with equal hashes cancel: if both tachos are 90, their terms give 90 ^
            // 90 = 0. Equal options hash alike only while each property's hash agrees with the
            // comparison in Equals.
            var result = options.ComPort.GetHashCode() ^
                         options.WheelBalance.GetHashCode() ^
                         options.LeftTurnTacho.GetHashCode() ^
                         options.RightTurnTacho.GetHashCode() ^
                         options.SupposedPower.GetHashCode() ^
                         options.ObstacleDistance.GetHashCode() ^
                         options.WheelRunDistance.GetHashCode() ^
                         options.ObstacleDetectionTime.GetHashCode() ^
                         options.WheelRunTime.GetHashCode() ^
                         options.LeftTurnTime.GetHashCode() ^
                         options.RightTurnTime.GetHashCode();

            return result;
        }

        /// <summary>
        /// Splits the supposed power between the left and right wheels according to the wheel balance.
        /// </summary>
        public static void GetWheelsPower(float wheelBalance, sbyte supposedPower, out sbyte leftWheelPower, out sbyte rightWheelPower)
        {
            if (!Rules.RobotHardwareOptionsRules.BalanceIsValid(wheelBalance))
                throw new ArgumentException("wheelBalance");
            if (!Rules.RobotHardwareOptionsRules.PowerIsValid(supposedPower))
                throw new ArgumentException("supposedPower");

            // The right wheel gets the supposed power scaled by the balance, so a balance above 1
            // can push it past 100.
            float balancedPower = supposedPower * wheelBalance;
            // For example, power 80 with balance 1.1 gives 88, so the left wheel keeps 80 and the
            // right wheel gets 88.
            if (balancedPower <= 100f)
            {
                leftWheelPower = supposedPower;
                rightWheelPower = (sbyte)Math.Floor(balancedPower);
            }
            else
            {
                // For example, power 100 with balance 1.25 gives 125, so the right wheel is held
                // at 100 and the left wheel drops to floor(100 / 1.25) = 80.
                leftWheelPower = (sbyte)Math.Floor(100f / wheelBalance);
                rightWheelPower = 100;
            }
        }

        /// <summary>
        /// Splits the supposed power of the specified options between the left and right wheels.
        /// </summary>
        public static void GetWheelsPower(this IRobotHardwareOptions options, out sbyte leftWheelPower, out sbyte rightWheelPower)
        {
            if (options == null)
                throw new ArgumentNullException("options");
            // The options are checked before their members are read, so a null argument raises
            // ArgumentNullException rather than NullReferenceException.
            GetWheelsPower(options.WheelBalance, options.SupposedPower, out leftWheelPower, out rightWheelPower);
        }
    }
}
