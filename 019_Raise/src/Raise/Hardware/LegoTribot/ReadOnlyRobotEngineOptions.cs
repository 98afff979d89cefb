using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides read-only access to LEGO TriBot hardware and isolates the IRobotEngine component from changes to important hardware options.
    /// </summary>
    internal sealed class ReadOnlyRobotEngineOptions : IRobotEngineOptions
    {
        #region Private fields
        /// <summary>
        /// Every property returns a fixed default rather than reading this field, so changes to the
        /// hardware options never reach the engine.
        /// </summary>
        private readonly IRobotHardwareOptions options;
        #endregion

        #region Construction
        /// <summary>
        /// Initializes a new instance of <see cref="ReadOnlyRobotEngineOptions"/>.
        /// </summary>
        /// <param name="options">The <see cref="IRobotHardwareOptions"/> from which to obtain hardware values used by the IRobotEngine component.</param>
        public ReadOnlyRobotEngineOptions(IRobotHardwareOptions options)
        {
            // A null options argument breaks the precondition even though the argument is never
            // stored.
            Contract.Requires(options != null, null, "options != null");
        }
        #endregion

        #region IRobotEngineOptions Members
        /// <summary>
        /// A <see cref="Distance"/> instance specifying the distance the robot can travel using the memory space of two tachometers (0xFFFF rotations)
        /// of a "run" motor running at its full power.
        /// </summary>
        public Distance WheelRunDistance
        {
            // Always the default Distance, whatever options were passed in.
            get { return default(Distance); }
        }

        /// <summary>
        /// Gets a value specifying how much one of the "run" motors should be slowed down to make the robot run straight.
        /// </summary>
        public float WheelBalance
        {
            // Always 0, so neither run motor is slowed for straight runs.
            get { return default(float); }
        }

        /// <summary>
        /// Gets a value specifying how much the left run motor should be turned in order to make the robot turn left by one degree.
        /// </summary>
        public ushort LeftTurnTacho
        {
            // Always 0 tacho per degree for a left turn.
            get { return default(ushort); }
        }

        /// <summary>
        /// Gets a value specifying how much the right run motor should be turned in order to turn the robot right by one degree.
        /// </summary>
        public ushort RightTurnTacho
        {
            // Always 0 tacho per degree for a right turn.
            get { return default(ushort); }
        }

        /// <summary>
        /// Gets a value specifying the run motors' default rotation power.
        /// </summary>
        public sbyte SupposedPower
        {
            // Always 0 power for the run motors.
            get { return default(sbyte); }
        }
        #endregion
    }
}
