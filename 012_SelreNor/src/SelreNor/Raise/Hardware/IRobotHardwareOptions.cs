using System;
using System.Diagnostics.Contracts;
using System.Linq;
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Hardware
{
	/// <summary>
	/// Defines members that hardware of the Raise robot must implement to provide necessary options.
	/// </summary>
	[ContractClass(typeof(IRobotHardwareOptionsContract))]
	public interface IRobotHardwareOptions : IEquatable<IRobotHardwareOptions>
	{
		// Properties.
		
		/// <summary>
		/// Gets the COM port address of any robot.
		/// </summary>
		/// <returns>The COM port address of any robot.</returns>
		byte ComPort
		{
			get;
		}
		
		/// <summary>
		/// Gets the minimal distance between the robot and any obstacle.
		/// </summary>
		/// <returns>The minimal distance between the robot and any obstacle.</returns>
		Distance ObstacleDistance
		{
			get;
		}

		/// <summary>
		/// Gets the distance that needs to pass when the robot is moving by both wheels.
		/// </summary>
		/// <returns>The distance that needs to pass when the robot is moving by both wheels.</returns>
		Distance WheelRunDistance
		{
			get;
		}

		/// <summary>
		/// Gets the percent that describes how much on the left, decreasing from 1 to 0 and increasing above 1, wheel must be turned (from the right) to make the robot run more or less straight when the robot is moving by both wheels.
		/// </summary>
		/// <returns>The percent that describes how much on the left, decreasing from 1 to 0 and increasing above 1, wheel must be turned (from the right) to make the robot run more or less straight when the robot is moving by both wheels.</returns>
		float WheelBalance
		{
			get;
		}

		/// <summary>
		/// Gets the number of tachometer that corresponds to the left turn.
		/// </summary>
		/// <returns>The number of tachometer that corresponds to the left turn.</returns>
		ushort LeftTurnTacho
		{
			get;
		}

		/// <summary>
		/// Gets the number of tachometer that corresponds to the right turn.
		/// </summary>
		/// <returns>The number of tachometer that corresponds to the right turn.</returns>
		ushort RightTurnTacho
		{
			get;
		}

		/// <summary>
		/// Gets the power value that is supposed to be for both wheels.
		/// </summary>
		/// <returns>The power value that is supposed to be for both wheels.</returns>
		sbyte SupposedPower
		{
			get;
		}
		
		/// <summary>
		/// Gets the time that needs to elapse for the idle sensor to return the result that can be taken as valid.
		/// </summary>
		/// <returns>The time that needs to elapse for the idle sensor to return the result that can be taken as valid.</returns>
		Time ObstacleDetectionTime
		{
			get;
		}

		/// <summary>
		/// Gets the time that needs to pass when the robot is moving by both wheels.
		/// </summary>
		/// <returns>The time that needs to pass when the robot is moving by both wheels.</returns>
		Time WheelRunTime
		{
			get;
		}

		/// <summary>
		/// Gets the time that needs to pass when the robot is turning left.
		/// </summary>
		/// <returns>The time that needs to pass when the robot is turning left.</returns>
		Time LeftTurnTime
		{
			get;
		}

		/// <summary>
		/// Gets the time that needs to pass when the robot is turning right.
		/// </summary>
		/// <returns>The time that needs to pass when the robot is turning right.</returns>
		Time RightTurnTime
		{
			get;
		}
	}

	// Helper classes.

	[ContractClassFor(typeof(IRobotHardwareOptions))]
	internal abstract class IRobotHardwareOptionsContract : IRobotHardwareOptions
	{
		// Constructors.
		
		private IRobotHardwareOptionsContract()
		{ }


		// Methods.

		public abstract bool Equals(IRobotHardwareOptions other);


		// Properties.
	
		public byte ComPort
		{
			get
			{
				// Contract classes exist only to carry contracts for the checker and are never
				// called.
				throw new NotSupportedException();
			}
		}
		
		public Distance ObstacleDistance
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public Distance WheelRunDistance
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public float WheelBalance
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public ushort LeftTurnTacho
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public ushort RightTurnTacho
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public sbyte SupposedPower
		{
			get
			{
				throw new NotSupportedException();
			}
		}
		
		public Time ObstacleDetectionTime
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public Time WheelRunTime
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public Time LeftTurnTime
		{
			get
			{
				throw new NotSupportedException();
			}
		}

		public Time RightTurnTime
		{
			get
			{
				throw new NotSupportedException();
			}
		}
	}
}
