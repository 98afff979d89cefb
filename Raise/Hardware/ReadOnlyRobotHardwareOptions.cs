using System.Diagnostics.Contracts;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware
{
    using System;

    /// <summary>
    /// Invariant Robot Hardware Options
    /// </summary>
    internal sealed class ReadOnlyRobotHardwareOptions : IRobotHardwareOptions, IEquatable<IRobotHardwareOptions>
    {
        /// <summary>
        /// Held by reference, not copied. Each getter reads the wrapped instance, so later changes
        /// to it show through this wrapper, which only leaves out setters.
        /// </summary>
        private readonly IRobotHardwareOptions options;

        /// <summary>
        /// Initializes a new instance of the <see cref="ReadOnlyRobotHardwareOptions"/> class.
        /// </summary>
        /// <param name="options">The options.</param>
        public ReadOnlyRobotHardwareOptions(IRobotHardwareOptions options)
        {
            // Checked through the Code Contracts tooling. Every getter dereferences options, so a
            // null source would otherwise fail at the first property read.
            Contract.Requires(options != null);

            this.options = options;
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="obj"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="obj">An object to compare with this object.</param>
        public override bool Equals(object obj)
        {
            // The is test is false for null, so Equals(null) returns false. Any
            // IRobotHardwareOptions, wrapped or not, is compared property by property.
            return obj is IRobotHardwareOptions && Equals((IRobotHardwareOptions) obj);
        }

        /// <summary>
        /// Serves as a hash function for a particular type.
        /// </summary>
        /// <returns>
        /// A hash code for the current <see cref="T:System.Object"/>.
        /// </returns>
        public override int GetHashCode()
        {
            // Delegates to the wrapped object, so the wrapper and the instance it wraps report the
            // same hash.
            return this.options.GetHashCode();
        }

        /// <summary>
        /// Gets COM port.
        /// </summary>
        /// <value>
        /// COM port.
        /// </value>
        public byte ComPort
        {
            get
            {
                byte result = options.ComPort;
                // Postcondition only. The port is passed through unchanged, so the wrapped options
                // must already satisfy ComPortIsValid.
                Contract.Ensures(RobotHardwareOptionsRules.ComPortIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets obstacle distance.
        /// </summary>
        /// <value>
        /// Obstacle distance.
        /// </value>
        public Distance ObstacleDistance
        {
            get
            {
                Distance result = options.ObstacleDistance;
                // Both distances share the DistanceIsValid rule, and the value is returned as
                // read.
                Contract.Ensures(RobotHardwareOptionsRules.DistanceIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets wheel run distance.
        /// </summary>
        /// <value>
        /// Wheel run distance.
        /// </value>
        public Distance WheelRunDistance
        {
            get
            {
                Distance result = options.WheelRunDistance;
                Contract.Ensures(RobotHardwareOptionsRules.DistanceIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets wheel balance.
        /// </summary>
        /// <value>
        /// Wheel balance.
        /// </value>
        public float WheelBalance
        {
            get
            {
                float result = options.WheelBalance;
                // The balance must already pass BalanceIsValid on the source; nothing here clamps
                // or corrects it.
                Contract.Ensures(RobotHardwareOptionsRules.BalanceIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets the turn tacho to turn left 90 degrees.
        /// </summary>
        /// <value>
        /// The turn tacho.
        /// </value>
        public ushort LeftTurnTacho
        {
            get
            {
                ushort result = options.LeftTurnTacho;
                // The tacho for a 90-degree turn must pass TachoIsValid. Left and right are kept
                // as separate values.
                Contract.Ensures(RobotHardwareOptionsRules.TachoIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets the turn tacho to turn right 90 degrees.
        /// </summary>
        /// <value>
        /// The turn tacho.
        /// </value>
        public ushort RightTurnTacho
        {
            get
            {
                ushort result = options.RightTurnTacho;
                Contract.Ensures(RobotHardwareOptionsRules.TachoIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets supposed power.
        /// </summary>
        /// <value>
        /// Supposed power.
        /// </value>
        public sbyte SupposedPower
        {
            get
            {
                sbyte result = options.SupposedPower;
                // The sbyte power must satisfy PowerIsValid; the wrapper adds no further
                // restriction.
                Contract.Ensures(RobotHardwareOptionsRules.PowerIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets obstacle detection time.
        /// </summary>
        /// <value>
        /// Obstacle detection time.
        /// </value>
        public Time ObstacleDetectionTime
        {
            get
            {
                Time result = options.ObstacleDetectionTime;
                // All four times share the TimeIsValid rule.
                Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets wheel run time.
        /// </summary>
        /// <value>
        /// Wheel run time.
        /// </value>
        public Time WheelRunTime
        {
            get
            {
                Time result = options.WheelRunTime;
                Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets left turn time.
        /// </summary>
        /// <value>
        /// Turn time.
        /// </value>
        public Time LeftTurnTime
        {
            get
            {
                Time result = options.LeftTurnTime;
                Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Gets right turn time.
        /// </summary>
        /// <value>
        /// Turn time.
        /// </value>
        public Time RightTurnTime
        {
            get
            {
                Time result = options.RightTurnTime;
                Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(result));
                return result;
            }
        }

        /// <summary>
        /// Indicates whether the current object is equal to another object of the same type.
        /// </summary>
        /// <returns>
        /// true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.
        /// </returns>
        /// <param name="other">An object to compare with this object.</param>
        public bool Equals(IRobotHardwareOptions other)
        {
            // Goes through the static helper, so comparison is by value over all eleven
            // properties, not by reference to the wrapped object.
            return IRobotHardwareOptionsExtensions.Equals(options, other);
        }
    }
}
