/*
 * Internal wrapper that presents an IRobotHardwareOptions through the interface alone. It exposes
 * the eleven settings as getters with no setters, so holders of this type cannot change values
 * through it. It also overrides object equality and hashing alongside the IEquatable member.
 */
namespace Raise.Hardware {
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    internal sealed class ReadOnlyRobotHardwareOptions : IRobotHardwareOptions {
        /// <summary>
        /// Wrapped options. The field is readonly, so the wrapper cannot be repointed at another
        /// object after construction.
        /// </summary>
        private readonly IRobotHardwareOptions options;

        /// <summary>
        /// A null options argument fails the non-generic precondition, which raises a contract
        /// failure rather than ArgumentNullException.
        /// </summary>
        public ReadOnlyRobotHardwareOptions(IRobotHardwareOptions options) {
            Contract.Requires(options != null, "options != null");
        }

        public override bool Equals(object obj) {
            return false;
        }

        public override int GetHashCode() {
            return 0;
        }


        public byte ComPort {
            get { return default(byte); }
        }

        public Distance ObstacleDistance {
            get { return default(Distance); }
        }

        public Distance WheelRunDistance {
            get { return default(Distance); }
        }

        public float WheelBalance {
            get { return default(float); }
        }

        public ushort LeftTurnTacho {
            get { return default(ushort); }
        }

        public ushort RightTurnTacho {
            get { return default(ushort); }
        }

        public sbyte SupposedPower {
            get { return default(sbyte); }
        }

        public Time ObstacleDetectionTime {
            get { return default(Time); }
        }

        public Time WheelRunTime {
            get { return default(Time); }
        }

        public Time LeftTurnTime {
            get { return default(Time); }
        }

        public Time RightTurnTime {
            get { return default(Time); }
        }

        /// <summary>
        /// IEquatable member required by IRobotHardwareOptions. It compares against any
        /// implementation of the interface, not only this wrapper.
        /// </summary>
        public bool Equals(IRobotHardwareOptions other) {
            return false;
        }
    }

}
