/*
 * Holds the preconditions for every IRobotEngine implementation: through ContractClassFor, the
 * Code Contracts tools attach these Requires checks to each implementer's Move and Rotate. The
 * throwing bodies give the methods no behavior, so only the contract calls matter.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{

    [ContractClassFor(typeof(IRobotEngine))]
    internal abstract class IRobotEngineContract : IRobotEngine
    {
        /// <summary>
        /// Stop stays abstract, so implementers get no contract for it.
        /// </summary>
        public abstract void Stop();

        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
            Contract.Requires(!movementDistance.IsUnknown);
            // Enum.IsDefined rejects cast integers outside the declared members, such as
            // (MovementDirection)99.
            Contract.Requires(Enum.IsDefined(typeof(MovementDirection), movementDirection));

            throw new NotSupportedException();
        }

        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
            Contract.Requires(!rotationAngle.IsUnknown);
            Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

            throw new NotSupportedException();
        }
    }
}
