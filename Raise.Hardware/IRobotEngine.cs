/*
 * Defines the engine contract: rotate by an angle, move a distance, or stop.
 */
using Raise.Measures;

namespace Raise.Hardware
{
	public interface IRobotEngine
	{
		void Rotate(Angle rotationAngle, RotationDirection rotationDirection);

		void Move(Distance movementDistance, MovementDirection movementDirection);

		void Stop();
	}
}
