using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides LEGO TriBot robot engine options.
    /// </summary>
    [ContractClass(typeof(IRobotEngineOptionsContract))]
    public interface IRobotEngineOptions
    {
        #region Instance properties
        /// <summary>
        /// A <see cref="Distance"/> instance specifying the distance the robot can travel using the memory space of two tachometers (0xFFFF rotations)
        /// of a "run" motor running at its full power.
        /// </summary>
        Distance WheelRunDistance { get; }

        /// <summary>
        /// Gets a value specifying how much one of the "run" motors should be slowed down to make the robot run straight.
        /// </summary>
        float WheelBalance { get; }

        /// <summary>
        /// Gets a value specifying how much the left run motor should be turned in order to make the robot turn left by one degree.
        /// </summary>
        ushort LeftTurnTacho { get; }

        /// <summary>
        /// Gets a value specifying how much the right run motor should be turned in order to turn the robot right by one degree.
        /// </summary>
        ushort RightTurnTacho { get; }

        /// <summary>
        /// Gets a value specifying the run motors' default rotation power.
        /// </summary>
        sbyte SupposedPower { get; }
        #endregion
    }
}
