/*
 * Connects from the disconnected state. Hardware flagged for reinit is dropped, and missing
 * hardware is created by the factory and initialized with the view model's options before Connect.
 * The state moves to Connecting and then Connected; any failure except OutOfMemoryException sets
 * Disconnected and rethrows.
 */
#region Using Directives

using System;

using Ralsavel.ObjectModel;

using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.RaiseHardwareTest.Hardware;

#endregion

namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
	/// <summary>
	/// Описывает отключеное состояние главного окна.
	/// </summary>
	internal sealed class DisconnectedState : MainState
	{
		#region Methods

		public override void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			base.ConnectHardware(viewModel, viewModelData);

			viewModelData.SetState("Connecting");

			try
			{
				if (viewModelData.HardwareNeedsReinit)
				{
					viewModelData.Hardware = null;
					viewModelData.HardwareNeedsReinit = false;
				}

				if (viewModelData.Hardware == null)
				{
					viewModelData.Hardware = Singleton<HardwareFabric>.Instance.CreateHardware();

					try
					{
						viewModelData.Hardware.Initialize(viewModel.Options);
					}
					catch(OutOfMemoryException)
					{
						throw;
					}
					catch
					{
						// Hardware whose initialization failed is discarded, so the next attempt
						// creates a new instance.
						viewModelData.Hardware = null;
						throw;
					}
				}

				viewModelData.Hardware.Connect();

				viewModelData.SetState("Connected");
			}
			catch(OutOfMemoryException)
			{
				throw;
			}
			catch
			{
				viewModelData.SetState("Disconnected");

				throw;
			}
		}

		#endregion
	}
}
