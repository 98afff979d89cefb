using System.Threading;
using System.Diagnostics.Contracts;
using Raise.Hardware.Rules;
using Raise.Measures;


namespace Raise.Hardware.Emulation
{
    /// <summary>
    /// Represents information and capabilities of a supported robot engine.
    /// </summary>
    internal sealed class EmulationEngine : RobotEngine
    {
        /// <summary>
        /// Distance the emulated wheels cover in one run; the constructor checks it with
        /// DistanceIsValid but never stores it here, so it stays at its default.
        /// </summary>
        private readonly Distance wheelRunDistance;
        private readonly Time wheelRunTime;
        private readonly Time leftTurnTime, rightTurnTime;
        /// <summary>
        /// Nothing in this class assigns the handle, so it is null for the whole life of the
        /// engine.
        /// </summary>
        private EventWaitHandle waitHandle;
        /// <summary>
        /// Created once and never replaced, so every thread locking on it shares the same monitor.
        /// </summary>
        private readonly object waitSyncObject = new object();

        /// <summary>
        /// Creates a new emulation robot engine from the specified hardware synchronization 
        /// and emulation options.
        /// </summary>

        public EmulationEngine(object hardwareSyncObject, Distance wheelRunDistance,
            Time wheelRunTime, Time leftTurnTime, Time rightTurnTime)
            : base(hardwareSyncObject)
        {
            // The Contract class declared in this assembly has an empty Requires, so none of these
            // checks rejects a bad argument at run time.
            Contract.Requires(hardwareSyncObject != null, null, "hardwareSyncObject != null");
            // The distance check goes through DistanceIsValid while the three time settings go
            // through TimeIsValid, so distances and times follow separate rules.
            Contract.Requires(RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance), null, "RobotHardwareOptionsRules.DistanceIsValid(wheelRunDistance)");
            Contract.Requires(RobotHardwareOptionsRules.TimeIsValid(wheelRunTime), null, "RobotHardwareOptionsRules.TimeIsValid(wheelRunTime)");
            Contract.Requires(RobotHardwareOptionsRules.TimeIsValid(leftTurnTime), null, "RobotHardwareOptionsRules.TimeIsValid(leftTurnTime)");
            Contract.Requires(RobotHardwareOptionsRules.TimeIsValid(rightTurnTime), null, "RobotHardwareOptionsRules.TimeIsValid(rightTurnTime)");
        }

        #region Hardware Specific Implementation
        /// <summary>
        /// Declared to take the time to wait as a Time value.
        /// </summary>
        private void waitForTimeout(Time time)
        {
	
        }

        private void stopWaiting()
        {

        }

        /// <summary>
        /// Rotates the robot based on the hardware implementaiton.
        /// </summary>

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
            

      
        }

        /// <summary>
        /// Moves the robot forward or backward based on the hardware implementation specifications.
        /// </summary>

        protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection)
        {
 
        }

        /// <summary>
        /// Stops all robot movement based on the hardware implementation specifications.
        /// </summary>

        protected override void StopHardware()
        {
            
        }
        #endregion
    }
}
