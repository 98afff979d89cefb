/*
 * Empty contract class linked to RobotHardware; its private constructor adds no requirements.
 */
namespace Raise.Hardware
{
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(RobotHardware))]
    internal abstract class RobotHardwareContract : RobotHardware
    {
        private RobotHardwareContract()
        {
        }
    }
}
