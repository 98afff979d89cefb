/*
 * Null objects for an engine and a sensor that have not been set up: every call on them throws
 * RobotHardwareException with reason InvalidOperation. RobotInvalidHardware exposes the single
 * Instance of each, taken from the Singleton base. RobotHardware returns these objects before
 * Initialize succeeds, so callers get a meaningful exception instead of a null reference.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Measures;

namespace Raise.Hardware
{
	#region NullObjectEngine

	internal class NullObjectEngine : Singleton<NullObjectEngine>, IRobotEngine
	{
		/// <summary>
		/// The private constructor keeps other code from creating instances, so only the Instance
		/// from the Singleton base is used.
		/// </summary>
		private NullObjectEngine()
		{
		}

		public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
		{
			// The preconditions match those of RobotEngine, so an invalid argument is reported the
			// same way before the call throws.
			Contract.Requires(!rotationAngle.IsUnknown);
			Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			throw new RobotHardwareException(RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasNotInitialized);
		}

		public void Move(Distance movementDistance, MovementDirection movementDirection)
		{
			Contract.Requires(!movementDistance.IsUnknown);
			Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection));

			throw new RobotHardwareException(RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasNotInitialized);
		}

		public void Stop()
		{
			throw new RobotHardwareException(RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasNotInitialized);
		}
	}

	#endregion

	#region NullObjectSensor

	internal class NullObjectSensor : Singleton<NullObjectSensor>, IRobotSensor
	{
		private NullObjectSensor()
		{
		}

		public Distance DetectObstacle()
		{
			throw new RobotHardwareException(RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasNotInitialized);
		}
	}

	#endregion

	/// <summary>
	/// Public access to the shared null objects, used by RobotHardware while its engine or sensor
	/// is unset.
	/// </summary>
	public static class RobotInvalidHardware
	{
		public static IRobotEngine Engine
		{
			get
			{
				Contract.Ensures(Contract.Result<IRobotEngine>() != null);

				return NullObjectEngine.Instance;
			}
		}

		public static IRobotSensor Sensor
		{
			get
			{
				Contract.Ensures(Contract.Result<IRobotSensor>() != null);

				return NullObjectSensor.Instance;
			}
		}
	}
}
