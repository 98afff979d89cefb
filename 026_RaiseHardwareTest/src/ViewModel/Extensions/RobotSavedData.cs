using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Measures;

namespace RaiseHardwareTest.ViewModel.Extensions {
	/// <summary>
	/// Contains parameters of commands that have been sent to the robot.
	/// </summary>
	/// <remarks>Inspired by this: http://stackoverflow.com/a/6242277 </remarks>
	internal sealed class RobotSavedData : Singleton<RobotSavedData> {
		#region Properties

		/// <summary>
		/// Last distance that robot is moved forward.
		/// </summary>
		public Distance? MoveForwardDistance {get; set;}

		/// <summary>
		/// Last angle that robot is rotated.
		/// </summary>
		public Angle RotateAngle {get; set;}

		/// <summary>
		/// Last direction of rotation of the robot.
		/// </summary>
		public RotationDirection RotateDirection {get; set;}

		#endregion

		#region Fields

		/// <summary>
		/// Synchronization object.
		/// </summary>
		private readonly object syncObject;

		#endregion

		#region Methods

		/// <summary>
		/// Clears the saved command parameters.
		/// </summary>
		public void ResetData() {}

		#endregion
	}
}
