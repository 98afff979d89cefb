/*
 * State for when the hardware is connected. Disconnecting moves the status to Disconnecting and
 * calls the hardware. On success it ends in Disconnected. On any failure except out of memory it
 * goes back to Connected and rethrows.
 */
using System;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed partial class ConnectedState : MainState
	{
		public ConnectedState(string statusText)
			: base(statusText, isConnected: true)
		{
			Contract.Requires(statusText != null);
		}

		public override void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);

			base.DisconnectHardware(viewModel, viewModelData);

			viewModelData.SetState("Disconnecting");

			try
			{
				// Assumes Hardware was set by an earlier connect; this state is only reached
				// through one.
				viewModelData.Hardware.Disconnect();
				viewModelData.SetState("Disconnected");
			}
			catch (OutOfMemoryException)
			{
				// Out of memory is rethrown before the catch-all, so the status stays at
				// Disconnecting in that case.
				throw;
			}
			catch (Exception)
			{
				viewModelData.SetState("Connected");

				throw;
			}
		}
	}
}
