namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Provides an entry point for data receiving from some robot sensor.
    /// Key class that should provide access to some robot environment in which robot is moving.
    /// </summary>
    public abstract class RobotSensor : IRobotSensor
    {
        /// <summary>
        /// Serializes reads on this sensor, inside the shared hardware lock.
        /// </summary>
        private readonly object sensorSyncObject = new object();

        private readonly object hardwareSyncObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotSensor"/> class.
        /// </summary>
        /// <param name="hardwareSyncObject">Contains something that can be used to sync all driver access with hardware</param>
        protected RobotSensor(object hardwareSyncObject)
        {
            // A null lock object would make every later read fail, so it is rejected up front.
            if (hardwareSyncObject == null)
            {
                throw new ArgumentNullException("hardwareSyncObject");
            }

            this.hardwareSyncObject = hardwareSyncObject;
        }

        /// <summary>
        /// Detects an obstacle.
        /// </summary>
        /// <returns>Returns a detected distance to an obstacle</returns>
        /// <exception cref="RobotHardwareException">Thrown when the sensor throw a failure</exception>
        public Distance DetectObstacle()
        {
            // Same lock order as the engine, hardware first, so a read waits for any Move or
            // Rotate in progress.
            lock (hardwareSyncObject)
            {
                lock (sensorSyncObject)
                {
                    try
                    {
                        // The value from the derived class is returned without being checked.
                        return DetectObstacleHardware();
                    }
                    catch (RobotHardwareException)
                    {
                        throw;
                    }
                    catch (Exception exception)
                    {
                        // Non-hardware exceptions become AnHardwareFailure with SensorError, so
                        // callers see one exception type.
                        throw new RobotHardwareException(RobotHardwareFailureReason.AnHardwareFailure, RobotHardwareExceptionMessages.SensorError, exception);
                    }
                }
            }
        }

        /// <summary>
        /// Detects an obstacle.
        /// </summary>
        /// <returns>Returns a detected distance to an obstacle</returns>
        protected abstract Distance DetectObstacleHardware();

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(hardwareSyncObject != null);
            Contract.Invariant(sensorSyncObject != null);
        }
    }
}
