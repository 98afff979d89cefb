/*
 * Disconnects the hardware while it is connected. The shared view-model data is switched to
 * Disconnecting, the hardware is disconnected, and the state then becomes Disconnected on success
 * or goes back to Connected when the call throws.
 */
using System;
using SelreNor.Raise.ExceptionHandling;

namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
    /// <summary>
    /// Represents state in which hardware connected.
    /// </summary>
    internal sealed class ConnectedState : MainState
    {
        #region IMainState implementation

        public override void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            base.DisconnectHardware(viewModel, viewModelData);

            // Save current state.
            viewModelData.SetState(MainStatePool.Disconnecting);

            try
            {
                // Do job.
                viewModelData.Hardware.Disconnect();

                //Happy end.
                viewModelData.SetState(MainStatePool.Disconnected);
            }
            catch (OutOfMemoryException)
            {
                // Out-of-memory is rethrown without changing the state.
                throw;
            }
            catch (Exception)
            {
                // Bad end.
                viewModelData.SetState(MainStatePool.Connected);
                // Connected is restored before the rethrow, so the caller still gets the error and
                // the state does not stay at Disconnecting.
                throw;
            }
        }

        #endregion

    }

}
