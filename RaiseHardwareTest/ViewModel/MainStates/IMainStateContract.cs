namespace RaiseHardwareTest.ViewModel.MainStates
{
    using System;

    /// <summary>
    /// Contract class for <see cref="IMainState"/>.
    /// </summary>
    internal abstract class IMainStateContract : IMainState
    {
        /// <summary>
        /// The private constructor means no type outside this class can derive from it or create
        /// it, so no instance can exist and the contract is only ever read as declarations.
        /// </summary>
        private IMainStateContract()
        {
        }

        /// <summary>Gets a value indicating whether the hardware is connected.</summary>
        public abstract bool IsConnected { get; }

        /// <summary>Gets a value indicating whether the hardware is connecting.</summary>
        public abstract bool IsConnecting { get; }

        /// <summary>Gets a value indicating whether the hardware is disconnected.</summary>
        public abstract bool IsDisconnected { get; }

        /// <summary>Gets a value indicating whether the engine is running.</summary>
        public abstract bool IsEngineRunning { get; }

        /// <summary>Gets the key of the completion state of this state.</summary>
        public abstract string DoneStateKey { get; }

        #region IMainState

        /// <inheritdoc cref="IMainState.ConnectHardware"/>
        public void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            // Members of IMainState throw NotSupportedException because no instance can call them;
            // only the declarations here matter.
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="IMainState.DisconnectHardware"/>
        public void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
        {
            // Same as ConnectHardware: reaching this would mean a state was created through this
            // class, which the private constructor prevents.
            throw new NotSupportedException();
        }

        /// <inheritdoc cref="IMainState.StatusText"/>
        public string StatusText
        {
            // Throws instead of returning text, so a status string can never come from this class.
            get { throw new NotSupportedException(); }
        }

        #endregion IMainState
    }
}
