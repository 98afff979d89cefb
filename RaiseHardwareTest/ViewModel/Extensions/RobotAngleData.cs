/*
 * Immutable value pairing an angle with the direction of rotation. It carries a rotation request
 * as one value; both parts are set only through the constructor.
 */
using Raise.Hardware;
using Raise.Measures;

namespace RaiseHardwareTest.ViewModel.Extensions
{
	public struct RobotAngleData
	{
		#region Variables
		private readonly Angle angle;
		private readonly RotationDirection rotationDirection;
		#endregion

		#region Constructors
		public RobotAngleData(Angle angle, RotationDirection rotationDirection)
		{
			this.angle = angle;
			this.rotationDirection = rotationDirection;
		}
		#endregion

		#region Properties
		public Angle Angle
		{
			get { return angle; }
		}

		public RotationDirection RotationDirection
		{
			get { return rotationDirection; }
		}
		#endregion RaiseHardwareTest.ViewModel.Extensions.RobotAngleData
	}
}
