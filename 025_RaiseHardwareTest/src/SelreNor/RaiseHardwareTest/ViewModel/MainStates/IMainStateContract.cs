/*
 * Contract class tied to IMainState by the ContractClassFor attribute. It is abstract and its
 * constructor is private, so it cannot be created, and its members exist only to implement the
 * interface.
 */
using System;
using System.Diagnostics.Contracts;

namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
    [ContractClassFor(typeof(IMainState))]
    internal abstract class IMainStateContract : IMainState
    {
        private IMainStateContract() { }

        #region IMainState implementation

        public abstract bool IsConnected { get; }

        public abstract bool IsConnecting { get; }

        public abstract bool IsDisconnected { get; }

        public abstract bool IsEngineRunning { get; }

        public string StatusText
        {
            // These bodies only throw NotSupportedException, because the class is never
            // instantiated and so holds no behavior.
            get { throw new NotSupportedException(); }
        }

        public abstract string DoneStateKey { get; }

        public void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            throw new NotSupportedException();
        }

        public void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            throw new NotSupportedException();
        }

        #endregion

    }
}
