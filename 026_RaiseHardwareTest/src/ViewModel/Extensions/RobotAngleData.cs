using Raise.Hardware;
using Raise.Measures;

namespace RaiseHardwareTest.ViewModel.Extensions {
	/// <summary>
	/// Immutable pair of a rotation angle and its direction.
	/// </summary>
	public struct RobotAngleData {
		#region Fields

		/// <summary>
		/// The rotation angle.
		/// </summary>
		private readonly Angle angle;

		/// <summary>
		/// The rotation direction.
		/// </summary>
		private readonly RotationDirection rotationDirection;

		#endregion

		#region Properties

		/// <summary>
		/// Gets the rotation angle.
		/// </summary>
		/// <value>The rotation angle.</value>
		public Angle Angle {get {return default(Angle);}}

		/// <summary>
		/// Gets the direction of rotation.
		/// </summary>
		/// <value>The direction of rotation.</value>
		public RotationDirection RotationDirection {get {return default(RotationDirection);}}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="RobotAngleData"/> structure.
		/// </summary>
		/// <param name="angle">The rotation angle.</param>
		/// <param name="rotationDirection">The direction of rotation.</param>
		public RobotAngleData(Angle angle, RotationDirection rotationDirection) : this() {}

		#endregion
	}
}
