using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest.ViewModel.MainStates {
	/// <summary>
	/// Contains <see cref="MainViewModel">main view model</see> state in case when robot is disconnected.
	/// </summary>
	internal sealed partial class DisconnectedState : MainState {
		/// <summary>
		/// Only the disconnected state can connect.
		/// </summary>
		public override void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {}
	}
}
