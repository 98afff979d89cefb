/*
 * State for when the hardware is not connected; its only active action is connecting.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Hardware;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed class DisconnectedState : MainState
	{
		#region Constructors
		public DisconnectedState(string statusText) : base(statusText)
		{
			Contract.Requires(statusText != null);
		}
		#endregion

		#region Public Members
		public override void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);

			base.ConnectHardware(viewModel, viewModelData);

			viewModelData.SetState("Connecting");

			try
			{
				// The hardware object is made once from the registry's selected item and reused on
				// later connects.
				if (viewModelData.Hardware == null)
				{
					var registryItem = RobotHardwareRegistry.Singleton.SelectedItem;
					viewModelData.Hardware = registryItem.CreateInstance<IRobotHardware>();
				}

				viewModelData.Hardware.Connect(viewModelData.WorkspaceSetup);
				viewModelData.SetState("Connected");
			}
			catch (Exception)
			{
				// Any failure, including one from creating the hardware, puts the status back to
				// Disconnected before the exception goes on to the caller.
				viewModelData.SetState("Disconnected");

				throw;
			}
		}
		#endregion DisconnectedState
	}
}
