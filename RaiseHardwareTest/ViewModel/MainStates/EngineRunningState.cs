/*
 * State for while the engine moves or rotates. Disconnect requests are ignored in this state.
 * Abort sets the status to Connected and then stops the engine. If Stop throws, the status has
 * already changed to Connected.
 */
using System;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed class EngineRunningState : MainState
	{
		#region Constructors
		public EngineRunningState(string statusText, string doneStateKey)
			: base(statusText, doneStateKey, isEngineRunning: true)
		{
			Contract.Requires(statusText != null);
			Contract.Requires(doneStateKey != null);
		}
		#endregion

		#region Public Members
		/// <summary>
		/// Overridden only to make clear that disconnecting is ignored while the engine runs.
		/// </summary>
		public override void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public override void AbortEngineWorking(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);

			viewModelData.SetState("Connected");
			viewModelData.Hardware.Engine.Stop();
		}
		#endregion EngineRunningState
	}
}
