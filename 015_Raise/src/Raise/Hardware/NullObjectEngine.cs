/*
 * Implements IRobotEngine with Rotate, Move and Stop methods that accept any arguments and return
 * without doing anything. The class derives from Singleton<NullObjectEngine>.
 */
namespace Raise.Hardware
{
    using Ralsavel.ObjectModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    internal class NullObjectEngine : Singleton<NullObjectEngine>, IRobotEngine
    {
        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
        }

        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
        }

        public void Stop()
        {
        }
    }
}
