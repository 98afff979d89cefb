using System.Diagnostics.Contracts;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware.Emulation
{
    /// <summary>
    /// Represents information and capabilities of an emulated robot sensor.
    /// </summary>
    internal sealed class EmulationSensor : RobotSensor
    {
        /// <summary>
        /// Time one emulated obstacle check takes; the constructor validates it but never stores
        /// it, so it stays at its default.
        /// </summary>
        private readonly Time obstacleDetectionTime;

        /// <summary>
        /// Creates a new emulation robot sensor from the specified hardware sycnhronization 
        /// and emulation options.
        /// </summary>
        public EmulationSensor(object hardwareSyncObject, Time obstacleDetectionTime)
            : base(hardwareSyncObject)
        {
            // Has no effect at run time because the Requires in this assembly does nothing; it
            // serves only as a declared precondition.
            Contract.Requires(hardwareSyncObject != null, null, "hardwareSyncObject != null");
            Contract.Requires(RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime), null, "RobotHardwareOptionsRules.TimeIsValid(obstacleDetectionTime)");
        }

        #region Hraware-Specific Implementation 
        /// <summary>
        /// Detects if an obstacle is in front of the robot and returns the approximate distance 
        /// from the robot.
        /// </summary>

        protected override Distance DetectObstacleHardware()
        {
            // Returns default(Distance) no matter what the emulated surroundings are.
            return default(Distance);
        }
        #endregion
    }
}
