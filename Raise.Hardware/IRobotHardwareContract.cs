/*
 * Declares the contract that applies to every IRobotHardware implementation. Callers must pass
 * non-null options to Initialize, and the Engine and Sensor getters must never return null. Name,
 * Description, Connect and Disconnect stay abstract, so they carry no contract.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Hardware
{
    [ContractClassFor(typeof(IRobotHardware))]
    internal abstract class IRobotHardwareContract : IRobotHardware
    {
        public abstract string Name
        {
            get;
        }

        public abstract string Description
        {
            get;
        }

        public IRobotEngine Engine
        {
            get 
            {
                // Because of this postcondition, callers can use Engine without checking it for
                // null.
                Contract.Ensures(!(Contract.Result<IRobotEngine>() == null));

                throw new NotSupportedException();
            }
        }

        public IRobotSensor Sensor
        {
            get 
            {
                Contract.Ensures(!(Contract.Result<IRobotSensor>() == null));

                throw new NotSupportedException();
            }
        }

        public void Initialize(IRobotHardwareOptions options)
        {
            // Initialize has no throwing body, so the precondition is all it contributes.
            Contract.Requires(!(options == null));
        }

        public abstract void Connect();

        public abstract void Disconnect();

        /// <summary>
        /// The private constructor means the class can't be created or derived from anywhere else.
        /// </summary>
        private IRobotHardwareContract()
        {
        }
    }
}
