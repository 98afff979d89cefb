/*
 * Puts a contract on RobotHardware.InitializeHardware overrides. The options and the sync object
 * must be non-null on entry, and both out results must be non-null on return.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{

    [ContractClassFor(typeof(RobotHardware))]
    internal abstract class RobotHardwareContract : RobotHardware
    {
        private RobotHardwareContract()
        {
        }

        protected override void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor)
        {
            Contract.Requires(!(options == null));
            Contract.Requires(!(hardwareSyncObject == null));
            // ValueAtReturn reads the out parameter's final value, because an out parameter has no
            // value yet when the method is entered.
            Contract.Ensures(!(Contract.ValueAtReturn(out engine) == null));
            Contract.Ensures(!(Contract.ValueAtReturn(out sensor) == null));

            throw new NotSupportedException();
        }
    }
}
