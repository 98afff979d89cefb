/*
 * Base class that owns a robot's engine and sensor and guards their lifecycle with one lock.
 * Initialize asks the derived class to build both parts, passing it that lock, and stores them
 * only if both come back non-null. Until then, Engine and Sensor return objects that throw when
 * used, and Connect and Disconnect refuse to run. Failures in derived code that are not
 * RobotHardwareException are wrapped with reason SoftwareError.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{
	public abstract class RobotHardware : IRobotHardware
	{
		private IRobotEngine engine;

		private IRobotSensor sensor;

		private readonly object hardwareSyncObject = new object();

		public IRobotEngine Engine
		{
			get
			{
				Contract.Ensures(Contract.Result<IRobotEngine>() != null);

				// When Initialize has not succeeded, this falls back to the engine from
				// RobotInvalidHardware, so the getter never returns null and callers get an
				// exception on use instead.
				return this.engine ?? RobotInvalidHardware.Engine;
			}
		}

		public IRobotSensor Sensor
		{
			get
			{
				Contract.Ensures(Contract.Result<IRobotSensor>() != null);

				return this.sensor ?? RobotInvalidHardware.Sensor;
			}
		}

		public void Initialize(IRobotHardwareOptions options)
		{
			Contract.Requires(options != null);

			lock (this.hardwareSyncObject)
			{
				// A second call fails once both parts are stored. A failed attempt leaves both
				// fields null, because they are only set at the end, so it can be retried.
				if (this.engine != null || this.sensor != null)
				{
					throw new RobotHardwareException(
						RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasInitialized);
				}

				IRobotEngine initializedEngine;
				IRobotSensor initializedSensor;

				try
				{
					// The lock object is handed over so the engine and sensor can guard their
					// commands with the same lock that this class uses.
					this.InitializeHardware(options, this.hardwareSyncObject, out initializedEngine, out initializedSensor);
				}
				catch (RobotHardwareException)
				{
					throw;
				}
				catch (Exception e)
				{
					throw new RobotHardwareException(
						RobotHardwareFailureReason.SoftwareError, RobotHardwareExceptionMessages.SoftwareInitializationError, e);
				}

				// Both out values are checked before either is stored, so the fields are always
				// both set or both null.
				if (initializedEngine == null || initializedSensor == null)
				{
					throw new RobotHardwareException(
						RobotHardwareFailureReason.SoftwareError, RobotHardwareExceptionMessages.SoftwareInitializationError);
				}
				else
				{
					this.engine = initializedEngine;
					this.sensor = initializedSensor;
				}
			}
		}

		public void Connect()
		{
			lock (this.hardwareSyncObject)
			{
				this.actionWithInitializedHardware(this.ConnectHardware, RobotHardwareExceptionMessages.ConnectionFailure);
			}
		}

		public void Disconnect()
		{
			lock (this.hardwareSyncObject)
			{
				this.actionWithInitializedHardware(this.DisconnectHardware, RobotHardwareExceptionMessages.DisconnectionFailure);
			}
		}

		public virtual string Name { get { return null; } }

		public virtual string Description { get { return null; } }

		/// <summary>
		/// Shared by Connect and Disconnect, which already hold the hardware lock. It rejects use
		/// before Initialize and wraps foreign exceptions with the given message.
		/// </summary>
		private void actionWithInitializedHardware(Action action, string failureMessage)
		{
			Contract.Requires(action != null);
			Contract.Requires(failureMessage != null);

			if (this.engine == null || this.sensor == null)
			{
				throw new RobotHardwareException(
					RobotHardwareFailureReason.InvalidOperation, RobotHardwareExceptionMessages.RobotWasNotInitialized);
			}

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
		}

		protected abstract void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor);

		protected abstract void ConnectHardware();

		protected abstract void DisconnectHardware();
	}
}
