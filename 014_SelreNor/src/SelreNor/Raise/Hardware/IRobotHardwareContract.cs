/*
 * Contract class that IRobotHardware names through ContractClass; its members make no Contract
 * calls, so callers gain no added checks from it.
 */
namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(IRobotHardware))]
    internal abstract class IRobotHardwareContract : IRobotHardware
    {
        /// <summary>
        /// A private constructor in an abstract class lets no type outside this class derive from
        /// it.
        /// </summary>
        private IRobotHardwareContract()
        {
        }

        public IRobotEngine Engine
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public IRobotSensor Sensor
        {
            get
            {
                throw new NotSupportedException();
            }
        }

        public abstract string Name { get; }

        public abstract string Description { get; }

        /// <summary>
        /// The empty body states no precondition on options.
        /// </summary>
        public void Initialize(IRobotHardwareOptions options)
        {
        }

        public abstract void Connect();

        public abstract void Disconnect();
    }
}
