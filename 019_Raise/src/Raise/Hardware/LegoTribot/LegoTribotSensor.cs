/*
 * Reports obstacles for the TriBot as a RobotSensor. It holds an NXT ultrasonic sensor, a
 * configured obstacle distance and a robot lock object, and passes the hardware lock object to the
 * base; DetectObstacleHardware is the hook that returns a Distance.
 */
using System.Diagnostics.Contracts;
using NKH.MindSqualls;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides secured access to LEGO TriBot's <see cref="IRobotSensor"/> component.
    /// </summary>
    internal sealed class LegoTribotSensor : RobotSensor
    {
        #region Private fields
        private readonly NxtUltrasonicSensor ultrasonicSensor;
        private readonly Distance obstacleDistance;
        private readonly object robotSyncObject;
        #endregion

        #region Construction
        /// <summary>
        /// ultrasonicSensor and both lock objects must be non-null, and obstacleDistance must pass
        /// RobotHardwareOptionsRules.DistanceIsValid.
        /// </summary>
        public LegoTribotSensor(object hardwareSyncObject, object robotSyncObject, NxtUltrasonicSensor ultrasonicSensor, Distance obstacleDistance)
            : base(hardwareSyncObject)
        {
            Contract.Requires(hardwareSyncObject != null, null, "hardwareSyncObject != null");
            Contract.Requires(robotSyncObject != null, null, "robotSyncObject != null");
            Contract.Requires(ultrasonicSensor != null, null, "ultrasonicSensor != null");
            Contract.Requires(RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance), null, "RobotHardwareOptionsRules.DistanceIsValid(obstacleDistance)");
        }
        #endregion

        #region Hardware handling
        protected override Distance DetectObstacleHardware()
        {
            return default(Distance);
        }
        #endregion
    }
}
