/*
 * Code Contracts class paired both ways with IRobotEngine through ContractClass and
 * ContractClassFor; none of its methods states a contract condition.
 */
namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    using SelreNor.Raise.Measures;

    [ContractClassFor(typeof(IRobotEngine))]
    internal abstract class IRobotEngineContract : IRobotEngine
    {
        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
            throw new NotSupportedException();
        }

        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Stop is left abstract, so unlike Move and Rotate it needs no body.
        /// </summary>
        public abstract void Stop();
    }
}
