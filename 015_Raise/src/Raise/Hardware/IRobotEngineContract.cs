/*
 * States the preconditions that the ContractClassFor link ties to IRobotEngine. Move and Rotate
 * need a measure that is not unknown and a direction that is a declared enum member. Stop carries
 * no requirements.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    [ContractClassFor(typeof(IRobotEngine))]
    internal abstract class IRobotEngineContract : IRobotEngine 
    {
        public abstract void Stop();

        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
            Contract.Requires(!movementDistance.IsUnknown, null, "!movementDistance.IsUnknown");
            // Enum.IsDefined is false for a value cast from an integer outside the declared
            // members, such as (MovementDirection)99.
            Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection), null, "Enum.IsDefined(typeof(MovementDirection), movementDirection)");
        }

        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
            Contract.Requires(!rotationAngle.IsUnknown, null, "!rotationAngle.IsUnknown");
            Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection), null, "Enum.IsDefined(typeof(RotationDirection), rotationDirection)");
        }
    }
}
