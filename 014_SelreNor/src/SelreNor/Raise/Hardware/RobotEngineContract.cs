/*
 * Contract class that ContractClassFor ties to RobotEngine's abstract hardware hooks; neither
 * overridden hook states a condition.
 */
namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    using SelreNor.Raise.Measures;

    [ContractClassFor(typeof(RobotEngine))]
    internal abstract class RobotEngineContract : RobotEngine
    {
        /// <summary>
        /// Forwards the sync object to RobotEngine, whose null check runs first; being private, it
        /// also keeps outside types from deriving.
        /// </summary>
        private RobotEngineContract(object hardwareSyncObject)
            : base(hardwareSyncObject)
        {
        }

        protected override void MoveHardware(Distance movementDistance, MovementDirection movementDirection)
        {
            throw new NotSupportedException();
        }

        protected override void RotateHardware(Angle rotationAngle, RotationDirection rotationDirection)
        {
            throw new NotSupportedException();
        }
    }
}
