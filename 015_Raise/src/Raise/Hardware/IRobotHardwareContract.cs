/*
 * States, for any IRobotHardware, that Initialize needs non-null options. The other members stay
 * abstract here and carry no requirements.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(IRobotHardware))]
    internal abstract class IRobotHardwareContract : IRobotHardware
    {
        /// <summary>
        /// A private constructor on an abstract class means no outside code can derive from this
        /// class or create it.
        /// </summary>
        private IRobotHardwareContract()
        {
        }

        public void Initialize(IRobotHardwareOptions options)
        {
            Contract.Requires(options != null, null, "options != null");
        }

        public abstract String Name { get; }

        public abstract String Description { get; }

        public abstract IRobotEngine Engine { get; }

        public abstract IRobotSensor Sensor { get; }

        public abstract void Connect();

        public abstract void Disconnect();
    }
}
