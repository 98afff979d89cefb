/*
 * Drives the TriBot's two run motors as a RobotEngine. The base receives the hardware lock object,
 * while this class keeps the left and right NxtMotor, an NxtMotorSync, the engine options and a
 * robot lock object, and overrides the rotate, move and stop hooks.
 */
using System.Diagnostics.Contracts;
using NKH.MindSqualls;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides secured access to LEGO TriBot's <see cref="IRobotEngine"/> component.
    /// </summary>
    internal sealed class LegoTribotEngine : RobotEngine
    {
        #region Constants
        /// <summary>
        /// Fixed at 250 milliseconds, a quarter of a second.
        /// </summary>
        private const int waitIntervalInMilliseconds = 250;
        #endregion

        #region Private fields
        private readonly NxtMotor motorLeft;
        private readonly NxtMotor motorRight;
        private readonly NxtMotorSync motorSync;

        private readonly IRobotEngineOptions options;
        /// <summary>
        /// Kept apart from the hardwareSyncObject given to the base constructor; LegoTribotSensor
        /// takes the same pair of lock objects.
        /// </summary>
        private readonly object robotSyncObject;
        #endregion

        #region Construction
        /// <summary>
        /// Every reference argument must be non-null; hardwareSyncObject reaches the RobotEngine
        /// base before these contract checks run.
        /// </summary>
        public LegoTribotEngine(object hardwareSyncObject, object robotSyncObject, NxtMotor motorLeft, NxtMotor motorRight, IRobotEngineOptions options)
            : base(hardwareSyncObject)
        {
            Contract.Requires(hardwareSyncObject != null, null, "hardwareSyncObject != null");
            Contract.Requires(robotSyncObject != null, null, "robotSyncObject != null");
            Contract.Requires(motorLeft != null, null, "motorLeft != null");
            Contract.Requires(motorRight != null, null, "motorRight != null");
            Contract.Requires(options != null, null, "options != null");
        }
        #endregion

        #region Hardware handling
        /// <summary>
        /// Static, so it works only on the motor it is given and touches no instance state; that
        /// motor must be non-null.
        /// </summary>
        private static void pollMotor(NxtMotor motor)
        {
            Contract.Requires(motor != null, null, "motor != null");
        }

        private void waitUntilMovementEnds()
        {
        }

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
        }

        protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection)
        {
        }

        protected override void StopHardware()
        {
        }
        #endregion
    }
}
