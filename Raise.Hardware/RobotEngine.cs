/*
 * Base class for engines that serializes motion commands and normalizes their failures. Rotate and
 * Move first lock the object supplied at construction and then the engine's own lock, and only
 * then run the derived hardware routine. Every routine, Stop included, goes through
 * actionWithEngine. Any exception other than RobotHardwareException therefore surfaces as a
 * RobotHardwareException with reason SoftwareError.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{
	public abstract class RobotEngine : IRobotEngine
	{
		/// <summary>
		/// Lock supplied by the constructor. Any code that locks the same object cannot run while
		/// Rotate or Move holds it; RobotHardware hands its lock to InitializeHardware.
		/// </summary>
		private readonly object hardwareSyncObject;

		private readonly object engineSyncObject = new object();

		protected RobotEngine(object hardwareSyncObject)
		{
			if (hardwareSyncObject == null)
			{
				throw new ArgumentNullException("hardwareSyncObject");
			}

			this.hardwareSyncObject = hardwareSyncObject;
		}

		public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
		{
			Contract.Requires(!rotationAngle.IsUnknown);
			Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			// The shared lock is always taken before the engine lock, the same order RobotSensor
			// uses, so the two cannot deadlock on each other.
			lock (this.hardwareSyncObject)
			lock (this.engineSyncObject)
			{
				this.actionWithEngine(() => this.RotateHardware(rotationAngle, rotationDirection), RobotHardwareExceptionMessages.EngineRunError);
			}
		}

		public void Move(Distance movementDistance, MovementDirection movementDirection)
		{
			Contract.Requires(!movementDistance.IsUnknown);
			Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection));

			lock (this.hardwareSyncObject)
			lock (this.engineSyncObject)
			{
				this.actionWithEngine(() => this.MoveHardware(movementDistance, movementDirection), RobotHardwareExceptionMessages.EngineRunError);
			}
		}

		/// <summary>
		/// Stop takes neither lock, so it is not blocked while Rotate or Move is running.
		/// </summary>
		public void Stop()
		{
			this.actionWithEngine(this.StopHardware, RobotHardwareExceptionMessages.EngineStopError);
		}

		private void actionWithEngine(Action action, string failureMessage)
		{
			Contract.Requires(action != null);
			Contract.Requires(failureMessage != null);

			// Hardware exceptions are rethrown unchanged to keep their own reason. Any other
			// exception is wrapped with the given message and kept as the inner exception.
			try
			{
				action();
			}
			catch (RobotHardwareException)
			{
				throw;
			}
			catch (Exception e)
			{
				throw new RobotHardwareException(RobotHardwareFailureReason.SoftwareError, failureMessage, e);
			}
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.hardwareSyncObject != null);
			Contract.Invariant(this.engineSyncObject != null);
		}

		protected abstract void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection);

		protected abstract void MoveHardware(Distance movementDistance, MovementDirection movementDirection);

		protected abstract void StopHardware();
	}
}
