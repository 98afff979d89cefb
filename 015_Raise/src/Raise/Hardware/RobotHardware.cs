/*
 * Base class for a robot: it owns one hardware sync object plus the engine and sensor fields, and
 * declares protected abstract hooks for initializing, connecting and disconnecting the device.
 * InitializeHardware receives the options and the sync object and returns the engine and the
 * sensor through out parameters, so both can be built around the same lock object. The Name,
 * Description, Engine and Sensor getters in this class return null.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;

    [ContractClass(typeof(RobotHardwareContract))]
    public abstract class RobotHardware : IRobotHardware
    {
        private readonly Object hardwareSyncObject = new Object();

        private IRobotEngine engine;

        private IRobotSensor sensor;

        protected RobotHardware()
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Required for code contracts.")]
        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.hardwareSyncObject != null, null, "this.hardwareSyncObject != null");
        }

        /// <summary>
        /// Takes an action and a failure message, and states both as non-null preconditions.
        /// </summary>
        private void actionWithInitializedHardware(Action action, String failureMessage)
        {
            Contract.Requires(action != null, null, "action != null");
            Contract.Requires(failureMessage != null, null, "failureMessage != null");
        }

        /// <summary>
        /// Out parameters let a subclass create the engine and the sensor together from the same
        /// options and the same sync object.
        /// </summary>
        protected abstract void InitializeHardware(IRobotHardwareOptions options, Object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor);

        /// <summary>
        /// Virtual, so a subclass can supply a real name; the base getter returns null.
        /// </summary>
        public virtual String Name
        {
            get
            {
                return default(String);
            }
        }

        public virtual String Description
        {
            get
            {
                return default(String);
            }
        }

        public IRobotEngine Engine
        {
            get
            {
                return default(IRobotEngine);
            }
        }

        public IRobotSensor Sensor
        {
            get
            {
                return default(IRobotSensor);
            }
        }

        public void Initialize(IRobotHardwareOptions options)
        {
        }

        protected abstract void ConnectHardware();

        public void Connect()
        {
        }

        protected abstract void DisconnectHardware();

        public void Disconnect()
        {
        }
    }
}
