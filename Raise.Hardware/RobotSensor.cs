/*
 * Base class for sensors. It takes the shared hardware lock and then its own before calling the
 * derived reading routine, the same order RobotEngine uses. Errors other than
 * RobotHardwareException come back wrapped as SoftwareError with the sensor message.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{
	public abstract class RobotSensor : IRobotSensor
	{
		private readonly object hardwareSyncObject;

		/// <summary>
		/// Per-sensor lock, always taken after the shared one.
		/// </summary>
		private readonly object sensorSyncObject = new object();

		protected RobotSensor(object hardwareSyncObject)
		{
			if (hardwareSyncObject == null)
			{
				throw new ArgumentNullException("hardwareSyncObject");
			}

			this.hardwareSyncObject = hardwareSyncObject;
		}

		public Distance DetectObstacle()
		{
			lock (this.hardwareSyncObject)
			lock (this.sensorSyncObject)
			{
				try
				{
					// The reading is returned while both locks are held, and they are released as
					// the method exits.
					return this.DetectObstacleHardware();
				}
				catch (RobotHardwareException)
				{
					throw;
				}
				catch (Exception e)
				{
					throw new RobotHardwareException(RobotHardwareFailureReason.SoftwareError, RobotHardwareExceptionMessages.SensorError, e);
				}
			}
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(this.hardwareSyncObject != null);
			Contract.Invariant(this.sensorSyncObject != null);
		}

		protected abstract Distance DetectObstacleHardware();
	}
}
