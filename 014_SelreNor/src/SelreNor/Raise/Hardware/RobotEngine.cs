namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Provides an entry point for the robot controlling - moving or rotating.
    /// Key class that should provide access to some robot movable subsystem.
    /// </summary>
    public abstract class RobotEngine : IRobotEngine
    {
        /// <summary>
        /// Serializes calls on this engine; it is always taken after the shared hardware lock.
        /// </summary>
        private readonly object engineSyncObject = new object();

        /// <summary>
        /// This lock is shared with the hardware and sensor, so engine commands never overlap
        /// connect, disconnect or sensor reads.
        /// </summary>
        private readonly object hardwareSyncObject;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotEngine"/> class.
        /// </summary>
        /// <param name="hardwareSyncObject">Contains something that can be used to sync all driver access with hardware</param>
        protected RobotEngine(object hardwareSyncObject)
        {
            // A null lock object would make every later lock statement throw, so it is rejected
            // here.
            if (hardwareSyncObject == null)
            {
                throw new ArgumentNullException("hardwareSyncObject");
            }

            this.hardwareSyncObject = hardwareSyncObject;
        }

        /// <summary>
        /// Rotates the robot's rotatable subsystems.
        /// </summary>
        /// <param name="rotationAngle">
        /// The difference between current rotation angle and needed rotation angle measuring in a given rotation direction.
        /// </param>
        /// <param name="rotationDirection">Rotation direction value</param>
        /// <exception cref="RobotHardwareException">Thrown when the engine running was interrupted by a failure</exception>
        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
            // The lock order is hardware first, then engine. Any new code that takes both must
            // keep this order to avoid deadlock.
            lock (hardwareSyncObject)
            {
                lock (engineSyncObject)
                {
                    actionWithEngine(() => RotateHardware(rotationAngle, rotationDirection), RobotHardwareExceptionMessages.EngineRunError);
                }
            }
        }

        /// <summary>
        /// Moves the robot's movable subsystems.
        /// </summary>
        /// <param name="movementDistance">
        /// The difference between current distance and needed distance measuring in a given movement direction.
        /// </param>
        /// <param name="movementDirection">Movement direction value</param>
        /// <exception cref="RobotHardwareException">Thrown when the engine running was interrupted by a failure</exception>
        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
            lock (hardwareSyncObject)
            {
                lock (engineSyncObject)
                {
                    actionWithEngine(() => MoveHardware(movementDistance, movementDirection), RobotHardwareExceptionMessages.EngineRunError);
                }
            }
        }

        /// <summary>
        /// Emergency stopping for all moving utilities.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when the engine stopping was interrupted by a failure</exception>
        public void Stop()
        {
            // Runs without either lock so an emergency stop is not blocked behind a running Move
            // or Rotate; StopHardware must therefore cope with being called concurrently.
            actionWithEngine(StopHardware, RobotHardwareExceptionMessages.EngineStopError);
        }

        /// <summary>
        /// Rotates the robot's rotatable subsystems.
        /// </summary>
        /// <param name="rotationAngle">
        /// The difference between current rotation angle and needed rotation angle measuring in a given rotation direction.
        /// </param>
        /// <param name="rotationDirection">Rotation direction value</param>
        /// <exception cref="Exception">Can throw an <see cref="Exception"/></exception>
        /// <exception cref="RobotHardwareException">Can throw an <see cref="RobotHardwareException"/></exception>
        protected abstract void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection);

        /// <summary>
        /// Moves the robot's movable subsystems.
        /// </summary>
        /// <param name="movementDistance">
        /// The difference between current distance and needed distance measuring in a given movement direction.
        /// </param>
        /// <param name="movementDirection">Movement direction value</param>
        /// <exception cref="Exception">Can throw an <see cref="Exception"/></exception>
        /// <exception cref="RobotHardwareException">Can throw an <see cref="RobotHardwareException"/></exception>
        protected abstract void MoveHardware(Distance movementDistance, MovementDirection movementDirection);

        /// <summary>
        /// Emergency stopping for all moving utilities.
        /// </summary>
        /// <exception cref="Exception">Can throw an <see cref="Exception"/></exception>
        /// <exception cref="RobotHardwareException">Can throw an <see cref="RobotHardwareException"/></exception>
        protected abstract void StopHardware();

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(hardwareSyncObject != null);
            Contract.Invariant(engineSyncObject != null);
        }

        /// <summary>
        /// Rethrows hardware exceptions as they are and wraps anything else with the given message
        /// as AnHardwareFailure.
        /// </summary>
        private void actionWithEngine(Action action, string failureMessage)
        {
            try
            {
                action();
            }
            catch (RobotHardwareException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new RobotHardwareException(RobotHardwareFailureReason.AnHardwareFailure, failureMessage, exception);
            }
        }
    }
}
