/*
 * Calibration helpers that drive the engine so its real behaviour can be observed. One moves
 * forward by the configured wheel run distance. The other makes one full turn in a chosen
 * direction.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Measures;

namespace Raise.Hardware
{
	public static class IRobotHardwareMeasureExtensions
	{
		public static void MeasureWheelRunDistance(this IRobotHardware hardware, IRobotHardwareOptions options)
		{
			Contract.Requires(hardware != null);
			Contract.Requires(options != null);

			// The distance comes from the options passed to this call, not from any options given
			// to Initialize.
			hardware.Engine.Move(options.WheelRunDistance, MovementDirection.Forward);
		}

		public static void MeasureFullTurnTime(this IRobotHardware hardware, IRobotHardwareOptions options, RotationDirection rotationDirection)
		{
			Contract.Requires(hardware != null);
			Contract.Requires(options != null);
			Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			var angle = Angle.DefineInDegree(180); // we need two 180 degree turns to make 360, because rotation angle can be at maximum ±180 degrees
			const int Turns = 2;

			// Both rotations go in the same direction, so they add up to a full turn rather than
			// cancelling out.
			for (int i = 0; i < Turns; i++)
			{
				hardware.Engine.Rotate(angle, rotationDirection);
			}
		}
	}
}
