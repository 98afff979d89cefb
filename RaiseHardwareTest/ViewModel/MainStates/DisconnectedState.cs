/*
 * Main view-model state for when no hardware is connected. Its ConnectHardware creates the
 * hardware if needed, initializes it with the view model's options and connects it. Along the way
 * the state moves through Connecting to Connected, or back to Disconnected on any failure other
 * than OutOfMemoryException.
 */
namespace RaiseHardwareTest.ViewModel.MainStates
{
    using System;
    using System.Diagnostics.Contracts;
    using RaiseHardwareTest.Hardware;
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Состояние: управление роботом программно невозможно, физическое подключение к роботу отсутствует.
    /// </summary>
    internal sealed class DisconnectedState : MainState
    {
        public DisconnectedState(string statusText)
            : base(statusText, isDisconnected: true)
        {
            Contract.Requires(statusText != null);
        }

        public override void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);
            Contract.Requires<ArgumentNullException>(viewModelData != null);
            Contract.EndContractBlock();

            base.ConnectHardware(viewModel, viewModelData);

            viewModelData.SetState("Connecting");
            try
            {
                // The reinit flag discards the current hardware object, so the null check below
                // builds a fresh one from HardwareFabric using the current options.
                if (viewModelData.HardwareNeedsReinit)
                {
                    viewModelData.Hardware = null; // важно, чтобы строго выполнялось до метода Fabric.CreateHardware()
                    viewModelData.HardwareNeedsReinit = false;
                }

                if (viewModelData.Hardware == null)
                {
                    viewModelData.Hardware = Singleton<HardwareFabric>.Instance.CreateHardware();
                    // If Initialize fails, the half-built object is dropped so the next attempt
                    // creates it again. The exception still propagates.
                    try
                    {
                        viewModelData.Hardware.Initialize(viewModel.Options);
                    }
                    catch (OutOfMemoryException)
                    {
                        throw;
                    }
                    catch (Exception)
                    {
                        viewModelData.Hardware = null;
                        throw;
                    }
                }

                // When the hardware object already exists and no reinit was requested, it is
                // reused without calling Initialize again.
                viewModelData.Hardware.Connect();
                viewModelData.SetState("Connected");
            }
            catch (OutOfMemoryException)
            {
                throw;
            }
            catch (Exception)
            {
                viewModelData.SetState("Disconnected");
                throw;
            }
        }
    }
}
