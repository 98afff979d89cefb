/*
 * Serves as the Code Contracts contract class for LegoTribotHardwareBase, adding no members and
 * only a private constructor.
 */
using System.Diagnostics.Contracts;
using NKH.MindSqualls.MotorControl;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    [ContractClassFor(typeof(LegoTribotHardwareBase))]
    abstract class LegoTribotHardwareBaseContract : LegoTribotHardwareBase
    {
        #region Construction
        LegoTribotHardwareBaseContract()
        {
        }
        #endregion
    }
}
