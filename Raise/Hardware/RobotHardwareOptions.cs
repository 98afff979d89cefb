using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware
{
	/// <summary>
	/// Defines an object that represents options of hardware platform of the robot.
	/// </summary>
	[Serializable]
	[XmlType("HardwareOptions")]
	public sealed class RobotHardwareOptions:
		IRobotHardwareOptions,
		IEquatable<IRobotHardwareOptions>
	{
		/// <summary>
		/// Initializes an instance of <see cref="RobotHardwareOptions"/> with specified source.
		/// </summary>
		/// <param name="options">A source of options for the hardware.</param>
		public RobotHardwareOptions(IRobotHardwareOptions options)
		{
			// Requirements
			Contract.Requires<ArgumentNullException>(options != null, "options");

			// Effects
			comPort = options.ComPort;
			// The source's values are copied without this constructor's Requires checks, so the
			// copy is valid only as far as the source's getters are. Any option added to the class
			// needs a line here, in the other constructor and in Invariant.
			obstacleDistance = options.ObstacleDistance;
			wheelRunDistance = options.WheelRunDistance;
			wheelBalance = options.WheelBalance;
			leftTurnTacho = options.LeftTurnTacho;
			rightTurnTacho = options.RightTurnTacho;
			supposedPower = options.SupposedPower;
			obstacleDetectionTime = options.ObstacleDetectionTime;
			wheelRunTime = options.WheelRunTime;
			leftTurnTime = options.LeftTurnTime;
			rightTurnTime = options.RightTurnTime;
		}

		/// <summary>
		/// Initializes an instance of <see cref="RobotHardwareOptions"/> with specified source.
		/// </summary>
		/// <param name="comPort">A number of COM port that is used for cleansing.</param>
		/// <param name="obstacleDistance">Dintance from the device to an obstackle in order to lock it.</param>
		/// <param name="wheelRunDistance">Distance that the robot runs.</param>
		/// <param name="wheelBalance">
		/// The ration of the left wheel acceleration to the right one.
		/// This value is float that indicates how many time the left wheel goes faster than the right one.
		/// </param>
		/// <param name="leftTurnTacho">Value of turn by a tacho in the left wheel.</param>
		/// <param name="rightTurnTacho">Value of turn by a tacho in the right wheel.</param>
		/// <param name="supposedPower">A power by which the engines should be rotated.</param>
		/// <param name="obstacleDetectionTime">Time during which the sensor should discover the object.</param>
		/// <param name="wheelRunTime">Time during which the robot runs in order to move to a new coordinates.</param>
		/// <param name="leftTurnTime">Time during which the robot rotates its left wheel.</param>
		/// <param name="rightTurnTime">Time during which the robot rotates its right wheel.</param>
		public RobotHardwareOptions(
			byte comPort, Distance obstacleDistance, Distance wheelRunDistance, float wheelBalance,
			ushort leftTurnTacho, ushort rightTurnTacho, sbyte supposedPower,
			Time obstacleDetectionTime, Time wheelRunTime, Time leftTurnTime, Time rightTurnTime)
		{
			// Requirements
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.ComPortIsValid(comPort), "comPort");
			// Each check passes the parameter name as the exception message, so a failing argument
			// can be told from its sibling of the same type. The same rule backs both distances
			// here.
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance), "obstacleDistance");
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance), "wheelRunDistance");
			// The balance is a ratio of left wheel to right wheel, so 1, as in Default, means both
			// wheels go alike.
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.BalanceIsValid(wheelBalance), "wheelBalance");
			// Both tacho values share one rule, so a left or right turn value is accepted or
			// refused alike.
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(leftTurnTacho), "leftTurnTacho");
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(rightTurnTacho), "rightTurnTacho");
			// Power is signed, so whatever range PowerIsValid allows is checked on an sbyte, not a
			// byte.
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.PowerIsValid(supposedPower), "supposedPower");
			// All four times share one rule. If one time needs a different range, it needs its own
			// rule here, in its setter and in Invariant.
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime), "obstacleDetectionTime");
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(wheelRunTime), "wheelRunTime");
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(leftTurnTime), "leftTurnTime");
			Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(rightTurnTime), "rightTurnTime");

			// Effects
			this.comPort = comPort;
			// Fields are set only after every check has passed, so a refused argument leaves no
			// partly built instance.
			this.obstacleDistance = obstacleDistance;
			this.wheelRunDistance = wheelRunDistance;
			this.wheelBalance = wheelBalance;
			this.leftTurnTacho = leftTurnTacho;
			this.rightTurnTacho = rightTurnTacho;
			this.supposedPower = supposedPower;
			this.obstacleDetectionTime = obstacleDetectionTime;
			this.wheelRunTime = wheelRunTime;
			this.leftTurnTime = leftTurnTime;
			this.rightTurnTime = rightTurnTime;
		}

		/// <summary>
		/// Gets an instance of <see cref="RobotHardwareOptions"/> that represents default values.
		/// </summary>
		public static readonly IRobotHardwareOptions Default = new RobotHardwareOptions(
			comPort: 1, obstacleDistance: Distance.DefineInCentimetre(25), wheelRunDistance: Distance.DefineInCentimetre(10.5), wheelBalance: 1,
			leftTurnTacho: 1850, rightTurnTacho: 1850, supposedPower: 50,
			obstacleDetectionTime: Time.DefineInMilliseconds(500), wheelRunTime: Time.DefineInMilliseconds(500),
			leftTurnTime: Time.DefineInMilliseconds(1000), rightTurnTime: Time.DefineInMilliseconds(1000)).AsReadOnly();

		/// <summary>
		/// Initializes an instance of <see cref="RobotHardwareOptions"/> with the default values
		/// (needed by <see cref="XmlSerializer"/>).
		/// </summary>
		public RobotHardwareOptions() : this(Default) { }

		/// <summary>
		/// Returns read-only variant of hardware options.
		/// </summary>
		/// <returns>An read-only option of hardware.</returns>
		public IRobotHardwareOptions AsReadOnly()
		{
			// Requirements
			// Ø

			// Assertions
			Contract.Ensures(Contract.Result<IRobotHardwareOptions>() != null);

			// Body
			IRobotHardwareOptions options = new ReadOnlyRobotHardwareOptions(this);

			// Effects
			// Ø

			// Body
			return options;
		}

		/// <summary>
		/// Returns a value indicating whether this instance is equal to a specified object.
		/// </summary>
		/// <param name="obj">
		/// An object to compare with this instance.
		/// </param>
		/// <returns>
		/// true if obj has the same value as this instance; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Assertions
			// Ø

			// Requirements
			// Ø

			// Body
			bool equals = (obj is IRobotHardwareOptions) ?
				Equals((IRobotHardwareOptions)obj): false;

			// Effects
			// Ø

			// Body
			return equals;
		}

		/// <summary>
		/// Returns the hash code for this instance.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			// Body
			int hashCode = IRobotHardwareOptionsExtensions.GetHashCode(this);

			// Assertions
			// Ø

			// Requirements
			// Ø

			// Body
			return hashCode;
		}

		/// <summary>
		/// Gets a number of COM port that is used for cleansing.
		/// </summary>
		[XmlElement]
		public byte ComPort
		{
			// The Ensures on each getter repeats the class invariant for callers, so code reading
			// the value may rely on it being valid without checking again.
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.ComPortIsValid(Contract.Result<byte>()));

				// Body
				byte comPort = this.comPort;

				// Requirements
				// Ø

				// Body
				return comPort;
			}
			// XmlSerializer writes through this public setter when it reads the XmlElement back,
			// so a stored value the rule refuses makes the read fail here with ArgumentException
			// instead of giving an invalid instance.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.ComPortIsValid(value), "ComPort");

				// Body
				this.comPort = value;
			}
		}

		/// <summary>
		/// Gets dintance from the device to an obstackle in order to lock it.
		/// </summary>
		[XmlElement]
		public Distance ObstacleDistance
		{
			// Same contract as ComPort: the result always meets DistanceIsValid.
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.DistanceIsValid(Contract.Result<Distance>()));

				// Requirements
				// Ø

				// Body
				Distance obstacleDistance = this.obstacleDistance;

				// Body
				return obstacleDistance;
			}
			// A distance read from XML goes through this check as well.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(value), "ObstacleDistance");

				// Body
				this.obstacleDistance = value;
			}
		}

		/// <summary>
		/// Gets distance that the robot runs.
		/// </summary>
		[XmlElement]
		public Distance WheelRunDistance
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.DistanceIsValid(Contract.Result<Distance>()));

				// Requirements
				// Ø

				// Body
				Distance wheelRunDistance = this.wheelRunDistance;

				// Body
				return wheelRunDistance;
			}
			// Same rule as ObstacleDistance. The two distances are validated alike but stored
			// apart.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.DistanceIsValid(value), "WheelRunDistance");

				// Body
				this.wheelRunDistance = value;
			}
		}

		/// <summary>
		/// Gets the ration of the left wheel acceleration to the right one.
		/// This value is float that indicates how many time the left wheel goes faster than the right one.
		/// </summary>
		[XmlElement]
		public float WheelBalance
		{
			// The result always meets BalanceIsValid.
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.BalanceIsValid(Contract.Result<float>()));

				// Requirements
				// Ø

				// Body
				float wheelBalance = this.wheelBalance;

				// Body
				return wheelBalance;
			}
			// A balance refused here also refuses the matching XML element on deserialization.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.BalanceIsValid(value), "WheelBalance");

				// Body
				this.wheelBalance = value;
			}
		}

		/// <summary>
		/// Gets tacho value for left turn.
		/// </summary>
		[XmlElement]
		public ushort LeftTurnTacho
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TachoIsValid(Contract.Result<ushort>()));

				// Requirements
				// Ø

				// Body
				ushort leftTurnTacho = this.leftTurnTacho;

				// Body
				return leftTurnTacho;
			}
			// Both tacho setters use TachoIsValid, so the left and right limits cannot drift apart
			// unless the rule is split.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(value), "LeftTurnTacho");

				// Body
				leftTurnTacho = value;
			}
		}

		/// <summary>
		/// Gets tacho value for right turn.
		/// </summary>
		[XmlElement]
		public ushort RightTurnTacho
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TachoIsValid(Contract.Result<ushort>()));

				// Requirements
				// Ø

				// Body
				ushort rightTurnTacho = this.rightTurnTacho;

				// Body
				return rightTurnTacho;
			}
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TachoIsValid(value), "RightTurnTacho");

				// Body
				rightTurnTacho = value;
			}
		}

		/// <summary>
		/// Gets a power by which the engines should be rotated.
		/// </summary>
		[XmlElement]
		public sbyte SupposedPower
		{
			// The result always meets PowerIsValid, negative values included only as far as that
			// rule allows.
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.PowerIsValid(Contract.Result<sbyte>()));

				// Requirements
				// Ø

				// Body
				sbyte supposedPower = this.supposedPower;

				// Body
				return supposedPower;
			}
			// The same check runs on deserialization, so a stored power outside the rule fails the
			// read.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.PowerIsValid(value), "SupposedPower");

				// Body
				this.supposedPower = value;
			}
		}

		/// <summary>
		/// Gets time during which the sensor should discover the object.
		/// </summary>
		[XmlElement]
		public Time ObstacleDetectionTime
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(Contract.Result<Time>()));

				// Requirements
				// Ø

				// Body
				Time obstacleDetectionTime = this.obstacleDetectionTime;

				// Body
				return obstacleDetectionTime;
			}
			// All four time setters share TimeIsValid. The Default values of 500 and 1000
			// milliseconds must stay within it, or building Default fails when the type loads.
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value), "ObstacleDetectionTime");

				// Body
				this.obstacleDetectionTime = value;
			}
		}

		/// <summary>
		/// Gets time during which the robot runs in order to move to a new coordinates.
		/// </summary>
		[XmlElement]
		public Time WheelRunTime
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(Contract.Result<Time>()));

				// Requirements
				// Ø

				// Body
				Time wheelRunTime = this.wheelRunTime;

				// Body
				return wheelRunTime;
			}
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value), "WheelRunTime");

				// Body
				this.wheelRunTime = value;
			}
		}

		/// <summary>
		/// Gets time during which the robot rotates its left wheel.
		/// </summary>
		[XmlElement]
		public Time LeftTurnTime
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(Contract.Result<Time>()));

				// Requirements
				// Ø

				// Body
				Time leftTurnTime = this.leftTurnTime;

				// Body
				return leftTurnTime;
			}
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value), "LeftTurnTime");

				// Body
				this.leftTurnTime = value;
			}
		}

		/// <summary>
		/// Gets time during which the robot rotates its right wheel.
		/// </summary>
		[XmlElement]
		public Time RightTurnTime
		{
			get
			{
				// Assertions
				Contract.Ensures(RobotHardwareOptionsRules.TimeIsValid(Contract.Result<Time>()));

				// Requirements
				// Ø

				// Body
				Time rightTurnTime = this.rightTurnTime;

				// Body
				return rightTurnTime;
			}
			set
			{
				// Requirements
				Contract.Requires<ArgumentException>(RobotHardwareOptionsRules.TimeIsValid(value), "RightTurnTime");

				// Body
				this.rightTurnTime = value;
			}
		}

		/// <summary>
		/// Indicates whether the current object is equal to another object of the same type.
		/// </summary>
		/// <param name="other">An object to compare with this object.</param>
		/// <returns>
		/// true if the current object is equal to the other parameter;
		/// otherwise, false.
		/// </returns>
		public bool Equals(IRobotHardwareOptions other)
		{
			// Assertions
			// Ø

			// Requirements
			// Ø

			// Body
			bool equals = IRobotHardwareOptionsExtensions.Equals(this, other);

			// Effects
			// Ø

			// Body
			return equals;
		}

		/// <summary>
		/// Represents invariants of this class.
		/// </summary>
		[ContractInvariantMethod]
		protected void Invariant()
		{
			// Code Contracts checks these lines after each public constructor, method and setter
			// when runtime checking is on. The constructor and setter Requires keep every field
			// within the same rules, so the two lists must match one for one.
			Contract.Invariant(RobotHardwareOptionsRules.ComPortIsValid(comPort));
			Contract.Invariant(RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance));
			Contract.Invariant(RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance));
			Contract.Invariant(RobotHardwareOptionsRules.BalanceIsValid(wheelBalance));
			Contract.Invariant(RobotHardwareOptionsRules.TachoIsValid(leftTurnTacho));
			Contract.Invariant(RobotHardwareOptionsRules.TachoIsValid(rightTurnTacho));
			// Matches the PowerIsValid check in the constructor and in the SupposedPower setter.
			Contract.Invariant(RobotHardwareOptionsRules.PowerIsValid(supposedPower));
			Contract.Invariant(RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime));
			Contract.Invariant(RobotHardwareOptionsRules.TimeIsValid(wheelRunTime));
			Contract.Invariant(RobotHardwareOptionsRules.TimeIsValid(leftTurnTime));
			// The last of the eleven fields. Any new field needs a line here as well.
			Contract.Invariant(RobotHardwareOptionsRules.TimeIsValid(rightTurnTime));
		}

		/// <summary>
		/// A number of COM port that is used for cleansing.
		/// </summary>
		private byte comPort;

		/// <summary>
		/// Dintance from the device to an obstackle in order to lock it.
		/// </summary>
		private Distance obstacleDistance;

		/// <summary>
		/// Distance that the robot runs.
		/// </summary>
		private Distance wheelRunDistance;

		/// <summary>
		/// The ration of the left wheel acceleration to the right one.
		/// This value is float that indicates how many time the left wheel goes faster than the right one.
		/// </summary>
		private float wheelBalance;

		/// <summary>
		/// Value of turn by a tacho in the left wheel.
		/// </summary>
		private ushort leftTurnTacho;

		/// <summary>
		/// Value of turn by a tacho in the right wheel.
		/// </summary>
		private ushort rightTurnTacho;

		/// <summary>
		/// A power by which the engines should be rotated.
		/// </summary>
		private sbyte supposedPower;

		/// <summary>
		/// Time during which the sensor should discover the object.
		/// </summary>
		private Time obstacleDetectionTime;

		/// <summary>
		/// Time during which the robot runs in order to move to a new coordinates.
		/// </summary>
		private Time wheelRunTime;

		/// <summary>
		/// Time during which the robot rotates its left wheel.
		/// </summary>
		private Time leftTurnTime;

		/// <summary>
		/// Time during which the robot rotates its right wheel.
		/// </summary>
		private Time rightTurnTime;
	}
}
