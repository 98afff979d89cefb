/*
 * Declares the motion commands a robot engine accepts: rotate by an angle, move by a distance, and
 * stop.
 */
namespace Raise.Hardware
{
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    [ContractClass(typeof(IRobotEngineContract))]
    public interface IRobotEngine
    {
        void Rotate(Angle rotationAngle, RotationDirection rotationDirection);

        void Move(Distance movementDistance, MovementDirection movementDirection);

        void Stop();
    }
}
