using System.Diagnostics.Contracts;
using Raise.Hardware;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest.ViewModel.MainStates {
	/// <summary>
	/// Represents possible states of <see cref="MainViewModel"/>.
	/// </summary>
	internal abstract class MainState : IMainState {
		/// <summary>
		/// Default behaviour; each concrete state overrides only the transition it supports.
		/// </summary>
		public virtual void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {}
		public virtual void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData) {}

		#region Fields

		/// <summary>
		/// Contains message that will be displayed at status bar until this state is active.
		/// </summary>
		private readonly string statusText;

		/// <summary>
		/// Flags that tell which MainViewModel state this instance represents.
		/// </summary>
		private readonly bool isConnected;
		private readonly bool isConnecting;
		private readonly bool isDisconnected;
		private readonly bool isEngineRunning;

		/// <summary>
		/// Contains the localization key for message that will be displayed when application will be ended.
		/// </summary>
		private readonly string doneStateKey;

		[ContractInvariantMethod]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
			Justification = "Required for code contracts.")]
		private void ObjectInvariant() {
			// The status text must never be null.
			Contract.Invariant(this.statusText != null);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Initializes a new instance of the <see cref="MainState"/> class.
		/// </summary>
		/// <param name="statusText">Message that will be displayed at status bar until this state is active.</param>
		/// <param name="doneStateKey">The localization key for message that will be displayed when application will be ended</param>
		/// <param name="isConnected">Determines, whether state is <see cref="MainViewModel.CurrentState"/></param>
		/// <param name="isConnecting">Determines, whether state is <see cref="MainViewModel.ConnectingState"/></param>
		/// <param name="isDisconnected">Determines, whether state is <see cref="MainViewModel.DisconnectedState"/></param>
		/// <param name="isEngineRunning">Determines, whether state is <see cref="MainViewModel.EngineRunningState"/></param>
		protected MainState(string statusText, string doneStateKey = null,
			bool isConnected = false, bool isConnecting = false, bool isDisconnected = false, bool isEngineRunning = false) {
			// The done-state key may be null; all flags default to false.
			Contract.Requires(statusText != null);
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the message that will be displayed at status bar until this state is active.
		/// </summary>
		/// <value>The message that will be displayed at status bar until this state is active.</value>
		public string StatusText {get {return default(string);}}

		/// <summary>
		/// Gets the localization key for message that will be displayed when application will be ended.
		/// </summary>
		/// <value>The localization key for message that will be displayed when application will be ended.</value>
		public string DoneStateKey {get {return default(string);}}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.CurrentState" />.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.CurrentState" />; otherwise, <c>false</c>.
		/// </value>
		public bool IsConnected {get {return default(bool);}}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.ConnectingState" />.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.ConnectingState" />; otherwise, <c>false</c>.
		/// </value>
		public bool IsConnecting {get {return default(bool);}}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.DisconnectedState" />.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.DisconnectedState" />; otherwise, <c>false</c>.
		/// </value>
		public bool IsDisconnected {get {return default(bool);}}

		/// <summary>
		/// Gets a value indicating whether this state is <see cref="MainViewModel.EngineRunningState" />.
		/// </summary>
		/// <value>
		/// <c>true</c> if this state is <see cref="MainViewModel.EngineRunningState" />; otherwise, <c>false</c>.
		/// </value>
		public bool IsEngineRunning {get {return default(bool);}}
		
		#endregion
	}
}
