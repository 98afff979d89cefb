/*
 * Serves as the Code Contracts contract class for IRobotEngineOptions, linked both ways by
 * ContractClass and ContractClassFor, and declares every member abstract without adding
 * conditions.
 */
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    [ContractClassFor(typeof(IRobotEngineOptions))]
    abstract class IRobotEngineOptionsContract : IRobotEngineOptions
    {
        #region Construction
        /// <summary>
        /// The private constructor keeps other code from creating or deriving from it.
        /// </summary>
        IRobotEngineOptionsContract()
        {
        }
        #endregion

        #region IRobotEngineOptions Members
        public abstract Distance WheelRunDistance { get; }
        public abstract float WheelBalance { get; }
        public abstract ushort LeftTurnTacho { get; }
        public abstract ushort RightTurnTacho { get; }
        public abstract sbyte SupposedPower { get; }
        #endregion
    }
}
