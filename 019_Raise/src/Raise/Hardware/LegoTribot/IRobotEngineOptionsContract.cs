using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Code Contracts reads the contract rules for IRobotEngineOptions from this class, so it must
    /// keep implementing that interface.
    /// </summary>
    [ContractClassFor(typeof(IRobotEngineOptions))]
    abstract class IRobotEngineOptionsContract : IRobotEngineOptions
    {
        #region Construction
        IRobotEngineOptionsContract()
        {
        }
        #endregion
    }
}
