/*
 * Declares IMainState, which has connect and disconnect operations taking the MainViewModel and
 * its MainViewModelData, a status text, a DoneStateKey and four boolean flags. Beside it,
 * MainStateKeys holds seven string constants that name states.
 */
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates {
    [ContractClass(typeof(IMainStateContract))]
    internal interface IMainState {
        void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData);
        void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData);
        string StatusText { get; }
        string DoneStateKey { get; }
        bool IsConnected { get; }
        bool IsConnecting { get; }
        bool IsDisconnected { get; }
        bool IsEngineRunning { get; }
    }

    /// <summary>
    /// Each value is spelled exactly like its field name; for example, MainStateKeys.Moving is
    /// "Moving".
    /// </summary>
    public static class MainStateKeys {
        public const string Disconnected = "Disconnected";
        public const string Disconnecting = "Disconnecting";
        public const string Connected = "Connected";
        public const string Connecting = "Connecting";
        public const string Moving = "Moving";
        public const string Rotating = "Rotating";
        public const string Detecting = "Detecting";
    }
}
