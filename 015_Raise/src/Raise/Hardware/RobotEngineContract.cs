/*
 * Attaches preconditions to RobotEngine's abstract hardware hooks. MoveHardware needs a known
 * distance and a declared MovementDirection, and RotateHardware needs a known angle and a declared
 * RotationDirection. StopHardware stays abstract and has no requirements.
 */
namespace Raise.Hardware
{
    using Raise.Measures;
    using System;
    using System.Diagnostics.Contracts;

    [ContractClassFor(typeof(RobotEngine))]
    internal abstract class RobotEngineContract : RobotEngine
    {
        /// <summary>
        /// Passes a new Object so that the base constructor's non-null requirement on the sync
        /// object holds. Because the constructor is private, outside code can neither derive from
        /// this class nor create it.
        /// </summary>
        private RobotEngineContract()
            : base(new Object())
        {
        }

        protected override void MoveHardware(
            Distance movementDistance,
            MovementDirection movementDirection)
        {
            Contract.Requires(!movementDistance.IsUnknown, null, "!movementDistance.IsUnknown");
            Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection), null, "Enum.IsDefined(typeof(MovementDirection), movementDirection)");
        }

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
            Contract.Requires(!rotationAngle.IsUnknown, null, "!rotationAngle.IsUnknown");
            Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection), null, "Enum.IsDefined(typeof(RotationDirection), rotationDirection)");
        }
    }
}
