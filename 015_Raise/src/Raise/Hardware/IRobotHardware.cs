/*
 * Describes a robot as a named, described unit that exposes an engine and a sensor and has
 * Initialize, Connect and Disconnect operations.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    [ContractClass(typeof(IRobotHardwareContract))]
    public interface IRobotHardware
    {
        String Name { get; }

        String Description { get; }

        IRobotEngine Engine { get; }

        IRobotSensor Sensor { get; }

        void Initialize(IRobotHardwareOptions options);

        void Connect();

        void Disconnect();
    }
}
