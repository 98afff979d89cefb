/*
 * State for while a connection is in progress. A second connect request throws
 * InvalidOperationException. Every other action falls through to the base no-op. Its done key
 * names the state to enter when connecting ends.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed partial class ConnectingState : MainState
	{
		#region Constructors
		public ConnectingState(string statusText, string doneStateKey)
			: base(statusText, doneStateKey, isConnecting: true)
		{
			Contract.Requires(statusText != null);
			Contract.Requires(doneStateKey != null);
		}
		#endregion

		#region Public Members
		public override void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);

			throw new InvalidOperationException("Can't restart connecting process.");
		}
		#endregion ConnectingState
	}
}
