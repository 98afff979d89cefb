using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows;
using Raise.Hardware;

namespace RaiseHardwareTest.ViewModel.MainStates {
	/// <summary>
	/// Represents traits of states of the <see cref="MainViewModel"/>.
	/// </summary>
	[ContractClass(typeof(IMainStateContract))]
	internal interface IMainState {
		/// <summary>
		/// Connects to robot.
		/// </summary>
		/// <param name="viewModel">View model instance of hardware is related to.</param>
		void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData);

		/// <summary>
		/// Disconnects from robot.
		/// </summary>
		/// <param name="viewModel">View model instance of hardware is related to.</param>
		void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData);

		#region Properties

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.CurrentState"/>.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.CurrentState"/>; otherwise, <c>false</c>.
		/// </value>
		bool IsConnected {get;}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.ConnectingState"/>.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.ConnectingState"/>; otherwise, <c>false</c>.
		/// </value>
		bool IsConnecting {get;}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.DisconnectedState"/>.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.DisconnectedState"/>; otherwise, <c>false</c>.
		/// </value>
		bool IsDisconnected {get;}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.EngineRunningState"/>.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.EngineRunningState"/>; otherwise, <c>false</c>.
		/// </value>
		bool IsEngineRunning {get;}

		/// <summary>
		/// Gets the localization key for message that will be displayed when application will be ended.
		/// </summary>
		/// <value>The localization key for message that will be displayed when application will be ended.</value>
		string DoneStateKey {get;}

		#endregion
	}

	/// <summary>
	/// Contract class for IMainState. Its checks apply to every implementation.
	/// </summary>
	[ContractClassFor(typeof(IMainState))]
	abstract class IMainStateContract : IMainState {
		/// <summary>
		/// Private constructor so that the contract class is never instantiated.
		/// </summary>
		private IMainStateContract() { }

		public void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {
			// Both transitions require a non-null view model and non-null data.
			Contract.Requires(viewModel != null);
			Contract.Requires(viewModelData != null);
		}

		public void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {
			Contract.Requires(viewModel != null);
			Contract.Requires(viewModelData != null);
		}

		public abstract bool IsConnected {get;}
		public abstract bool IsConnecting {get;}
		public abstract bool IsDisconnected {get;}
		public abstract bool IsEngineRunning {get;}
		public abstract string DoneStateKey {get;}
	}
}
