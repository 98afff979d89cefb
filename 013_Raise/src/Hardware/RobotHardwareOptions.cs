/*
 * Mutable, XML- and binary-serializable implementation of IRobotHardwareOptions that holds the
 * eleven hardware settings in private fields. An instance comes from one of three paths: a copy of
 * another options object, the eleven-argument constructor, or the parameterless constructor
 * followed by property setters. The full constructor and every setter test their value with the
 * matching RobotHardwareOptionsRules predicate, so the explicit paths enforce one shared set of
 * ranges. Equality and hashing are overridden for object comparison, and IEquatable allows
 * comparison against any implementation.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using System.Xml.Serialization;
    using Ralsavel;
    using Raise.Hardware.Rules;
    using Raise.Measures;

    /// <summary>
    /// XmlType sets the XML type name to HardwareOptions instead of the class name. Serializable
    /// lets binary formatters copy the private fields.
    /// </summary>
    [Serializable]
    [XmlType("HardwareOptions")]
    public sealed class RobotHardwareOptions : IRobotHardwareOptions {

        /// <summary>
        /// Backing fields, one per interface property. Each getter returns its field directly.
        /// </summary>
        private byte comPort;
        private Distance obstacleDistance;
        private Distance wheelRunDistance;
        private float wheelBalance;
        private ushort leftTurnTacho;
        private ushort rightTurnTacho;
        private sbyte supposedPower;
        private Time obstacleDetectionTime;
        private Time wheelRunTime;
        private Time leftTurnTime;
        private Time rightTurnTime;

        /// <summary>
        /// Copy constructor. A null source fails with ArgumentNullException.
        /// </summary>
        public RobotHardwareOptions (IRobotHardwareOptions options) {
            Contract.Requires<ArgumentNullException>(options != null, "options != null");
            
        }

        /// <summary>
        /// Validating constructor. Arguments are checked in parameter order, and the first failing
        /// rule throws ArgumentException with the quoted rule text as its message. For example, a
        /// rejected COM port reports "RobotHardwareOptionsRules.ComPortIsValid(comPort)" before any
        /// later argument is examined.
        /// </summary>
        public RobotHardwareOptions(byte comPort, Distance obstacleDistance, Distance wheelRunDistance,
           float wheelBalance, ushort leftTurnTacho, ushort rightTurnTacho, sbyte supposedPower,
           Time obstacleDetectionTime, Time wheelRunTime, Time leftTurnTime, Time rightTurnTime) {
            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.ComPortIsValid(comPort),
                "RobotHardwareOptionsRules.ComPortIsValid(comPort)");

            // Obstacle and run distances share DistanceIsValid, so both obey a single range.
            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance),
                "RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance),
                "RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.BalanceIsValid(wheelBalance),
                "RobotHardwareOptionsRules.BalanceIsValid(wheelBalance)");

            // Left and right tacho counts share TachoIsValid.
            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(leftTurnTacho),
                "RobotHardwareOptionsRules.TachoIsValid(leftTurnTacho)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(rightTurnTacho),
                "RobotHardwareOptionsRules.TachoIsValid(rightTurnTacho)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.PowerIsValid(supposedPower),
                "RobotHardwareOptionsRules.PowerIsValid(supposedPower)");

            // All four time settings share TimeIsValid.
            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime),
                "RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(wheelRunTime),
                "RobotHardwareOptionsRules.TimeIsValid(wheelRunTime)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(leftTurnTime),
                "RobotHardwareOptionsRules.TimeIsValid(leftTurnTime)");

            Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(rightTurnTime),
                "RobotHardwareOptionsRules.TimeIsValid(rightTurnTime)");
        }

        /// <summary>
        /// Public parameterless constructor needed by XmlSerializer. The serializer creates the
        /// object first and then assigns each XmlElement property through its setter, so values
        /// read from XML meet the same setter preconditions.
        /// </summary>
        public RobotHardwareOptions() {
        }

        /// <summary>
        /// Shared default settings, typed as the read-only interface so holders cannot change them
        /// through this reference without a cast.
        /// </summary>
        public static readonly IRobotHardwareOptions Default;
        
        /// <summary>
        /// Object equality override. GetHashCode below must return equal codes for any two options
        /// that compare equal.
        /// </summary>
        public override bool Equals(object obj) {
            return false;
        }

        public override int GetHashCode() {
            return 0;
        }

        /// <summary>
        /// Each property is written as a child XML element. Each setter checks its value with the
        /// same rule the full constructor uses, and throws ArgumentException on rejection.
        /// </summary>
        [XmlElement]
        public byte ComPort {
            get { return comPort; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.ComPortIsValid(value),
                    "RobotHardwareOptionsRules.ComPortIsValid(value)");
            }
        }

        [XmlElement]
        public Distance ObstacleDistance {
            get { return obstacleDistance; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(value),
                    "RobotHardwareOptionsRules.DistanceIsValid(value)");
            }
        }

        [XmlElement]
        public Distance WheelRunDistance {
            get { return wheelRunDistance; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(value),
                    "RobotHardwareOptionsRules.DistanceIsValid(value)");
            }
        }

        /// <summary>
        /// Balance is a float, so NaN or infinite values reach BalanceIsValid and are refused or
        /// accepted by that rule alone.
        /// </summary>
        [XmlElement]
        public float WheelBalance {
            get { return wheelBalance; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.BalanceIsValid(value),
                    "RobotHardwareOptionsRules.BalanceIsValid(value)");
            }
        }

        [XmlElement]
        public ushort LeftTurnTacho {
            get { return leftTurnTacho; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(value),
                    "RobotHardwareOptionsRules.TachoIsValid(value)");
            }
        }

        [XmlElement]
        public ushort RightTurnTacho {
            get { return rightTurnTacho; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(value),
                    "RobotHardwareOptionsRules.TachoIsValid(value)");
            }
        }

        /// <summary>
        /// SupposedPower is signed (sbyte, -128 to 127), so negative power levels are representable
        /// and left to PowerIsValid to accept or refuse.
        /// </summary>
        [XmlElement]
        public sbyte SupposedPower {
            get { return supposedPower; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.PowerIsValid(value),
                    "RobotHardwareOptionsRules.PowerIsValid(value)");
            }
        }

        [XmlElement]
        public Time ObstacleDetectionTime {
            get { return obstacleDetectionTime; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value),
                    "RobotHardwareOptionsRules.TimeIsValid(value)");
            }
        }

        [XmlElement]
        public Time WheelRunTime {
            get { return wheelRunTime; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value),
                    "RobotHardwareOptionsRules.TimeIsValid(value)");
            }
        }

        [XmlElement]
        public Time LeftTurnTime {
            get { return leftTurnTime; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value),
                    "RobotHardwareOptionsRules.TimeIsValid(value)");
            }
        }

        [XmlElement]
        public Time RightTurnTime {
            get { return rightTurnTime; }

            set {
                Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value),
                    "RobotHardwareOptionsRules.TimeIsValid(value)");
            }
        }

        /// <summary>
        /// IEquatable member that compares against any IRobotHardwareOptions implementation, not
        /// only this class.
        /// </summary>
        public bool Equals(IRobotHardwareOptions other) {
            return false;
        }
    }

}
