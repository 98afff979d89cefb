/*
 * Splits a requested wheel power between the left and right wheels by the wheel balance, and gives
 * value-based equality and hashing for hardware options. The extension overload checks for null
 * and passes the balance and power to the static overload, which validates both through the rules
 * class before computing. Equals and GetHashCode read the same eleven properties.
 */
using System;
using SelreNor.Raise.Hardware.Rules;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Provides helper methods for hardware options.
    /// </summary>
    public static class IRobotHardwareOptionsExtensions
    {
        /// <summary>
        /// Splits the supposed power between the left and right wheels according to the wheel balance.
        /// </summary>
        public static void GetWheelsPower(float wheelBalance, sbyte supposedPower, out sbyte leftWheelPower, out sbyte rightWheelPower)
        {
            // Validation runs first so the arithmetic below only sees values the rules accept;
            // each exception names the rejected argument.
            if (!RobotHardwareOptionsRules.BalanceIsValid(wheelBalance))
                throw new ArgumentException("wheelBalance");
            if (!RobotHardwareOptionsRules.PowerIsValid(supposedPower))
                throw new ArgumentException("supposedPower");

            // The balance scales only the right wheel. Example: power 80 with balance 1.1 gives
            // 88, so left is 80 and right is 88.
            float balancedPower = supposedPower * wheelBalance;
            // Zero and negative products also land here, so the division below is reached only
            // when the balance is nonzero.
            if (balancedPower <= 100f)
            {
                leftWheelPower = supposedPower;
                // Floor rounds toward negative infinity, so a negative product such as -55.5
                // becomes -56, not -55.
                rightWheelPower = (sbyte)Math.Floor(balancedPower);
            }
            else
            {
                // When the right wheel would pass 100 it is capped at 100 and the left is scaled
                // down to keep the ratio. Example: power 100 with balance 1.2 gives 120, so left
                // is floor(83.33) = 83 and right is 100.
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
            GetWheelsPower(options.WheelBalance, options.SupposedPower, out leftWheelPower, out rightWheelPower);
        }

        /// <summary>
        /// Determines whether two hardware options are equal.
        /// </summary>
        public static bool Equals(IRobotHardwareOptions options, IRobotHardwareOptions other)
        {
            // Also returns true when both arguments are null.
            if (ReferenceEquals(options, other))
                return true;
            // Reached with a null only when exactly one side is null.
            if (options == null || other == null)
                return false;
            return options.ComPort == other.ComPort
                && options.WheelBalance == other.WheelBalance
                && options.LeftTurnTacho == other.LeftTurnTacho
                && options.RightTurnTacho == other.RightTurnTacho
                && options.SupposedPower == other.SupposedPower
                && options.ObstacleDistance.Equals(other.ObstacleDistance)
                && options.WheelRunDistance.Equals(other.WheelRunDistance)
                && options.ObstacleDetectionTime.Equals(other.ObstacleDetectionTime)
                && options.WheelRunTime.Equals(other.WheelRunTime)
                && options.LeftTurnTime.Equals(other.LeftTurnTime)
                && options.RightTurnTime.Equals(other.RightTurnTime);
        }

        /// <summary>
        /// Computes a hash code of the specified hardware options.
        /// </summary>
        public static int GetHashCode(IRobotHardwareOptions options)
        {
            // Unlike Equals, a null argument throws here instead of producing a value.
            if (options == null)
                throw new ArgumentNullException("options");
            // XORs the hashes of the same eleven properties that Equals compares.
            return options.ComPort.GetHashCode()
                ^ options.WheelBalance.GetHashCode()
                ^ options.LeftTurnTacho.GetHashCode()
                ^ options.RightTurnTacho.GetHashCode()
                ^ options.SupposedPower.GetHashCode()
                ^ options.ObstacleDistance.GetHashCode()
                ^ options.WheelRunDistance.GetHashCode()
                ^ options.ObstacleDetectionTime.GetHashCode()
                ^ options.WheelRunTime.GetHashCode()
                ^ options.LeftTurnTime.GetHashCode()
                ^ options.RightTurnTime.GetHashCode();
        }
    }
}
