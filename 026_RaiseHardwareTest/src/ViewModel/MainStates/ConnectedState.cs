namespace RaiseHardwareTest.ViewModel.MainStates {
	/// <summary>
	/// Contains <see cref="MainViewModel">main view model</see> state for the connected robot.
	/// </summary>
	internal sealed partial class ConnectedState : MainState {
		#region Methods

		/// <summary>
		/// Only the connected state can disconnect.
		/// </summary>
		public override void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {}

		#endregion
	}
}
