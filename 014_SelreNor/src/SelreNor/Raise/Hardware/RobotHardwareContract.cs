/*
 * Contract class that ContractClassFor ties to RobotHardware's InitializeHardware hook; it states
 * no condition on the options or the out values.
 */
namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(RobotHardware))]
    internal abstract class RobotHardwareContract : RobotHardware
    {
        private RobotHardwareContract()
        {
        }

        protected override void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor)
        {
            // Because the body throws, the out parameters need no assignment.
            throw new NotSupportedException();
        }
    }
}
