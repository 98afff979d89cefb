/*
 * Puts preconditions on RobotEngine's protected MoveHardware and RotateHardware overrides. They
 * match the IRobotEngine checks: the distance or angle must be known, and the direction must be a
 * defined enum value. The throwing bodies have no behavior of their own.
 */
using System.Diagnostics.Contracts;
using System;
using Ralsavel;
using Raise.Measures;

namespace Raise.Hardware
{

    [ContractClassFor(typeof(RobotEngine))]
    internal abstract class RobotEngineContract : RobotEngine
    {
        /// <summary>
        /// This constructor is private, so the class can't be subclassed or created elsewhere. It
        /// only passes the sync object on to the RobotEngine constructor.
        /// </summary>
        private RobotEngineContract(object hardwareSyncObject)
            : base(hardwareSyncObject)
        {
        }
        protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection)
        {
            Contract.Requires(!movementDistance.IsUnknown);
            Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection));

            throw new NotSupportedException();
        }

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
            Contract.Requires(!rotationAngle.IsUnknown);
            Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

            throw new NotSupportedException();
        }
    }
}
