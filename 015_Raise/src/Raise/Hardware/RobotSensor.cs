/*
 * Base class for sensors: the public DetectObstacle method stands beside the protected abstract
 * DetectObstacleHardware, which subclasses implement. The sensor holds its own sync object plus
 * one passed to its constructor. The constructor requires that object to be non-null and names
 * ArgumentNullException, and the invariant states that both sync objects are non-null.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    public abstract class RobotSensor : IRobotSensor
    {
        private readonly Object sensorSyncObject = new Object();

        private readonly Object hardwareSyncObject;

        protected RobotSensor(Object hardwareSyncObject)
        {
            Contract.Requires<ArgumentNullException>(hardwareSyncObject != null, null, "hardwareSyncObject != null");
        }

        [ContractInvariantMethod]
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1822:MarkMembersAsStatic",
            Justification = "Required for code contracts.")]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.hardwareSyncObject != null, null, "this.hardwareSyncObject != null");
            Contract.Invariant(this.sensorSyncObject != null, null, "this.sensorSyncObject != null");
        }

        protected abstract Distance DetectObstacleHardware();

        public Distance DetectObstacle()
        {
            // Returns default(Distance); DetectObstacleHardware is not called here.
            return default(Distance);
        }
    }
}
