/*
 * Maps string keys to lazily built main states. Each registration stores a factory together with a
 * status text. The first GetState for a key runs that factory with the text and keeps the
 * resulting state for the life of the pool. The optional defaults register seven keys whose texts
 * are read from resources at registration time, so a pool built later picks up a changed culture.
 */
namespace RaiseHardwareTest.ViewModel.MainStates {
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Windows;
    using Raise.Hardware;
    using Raise.Presentation.ViewModel;
    using Raise.Presentation.ViewModel.Extensions;
    using Raise.Presentation.ViewModel.Specialized;

    internal sealed class MainStatePool {
        /// <summary>
        /// Keys use the default string comparer, so lookups are ordinal and case-sensitive.
        /// </summary>
        private readonly IDictionary<string, Lazy<IMainState>> states;

        public MainStatePool(bool registerDefaultStates = false) {
            this.states = new Dictionary<string, Lazy<IMainState>>();

            if (registerDefaultStates)
                this.registerDefaultStates();
        }

        private void registerDefaultStates() {
            // Each Empty variant reuses the status text of the state it is paired with;
            // EmptyEngineRunning shows the engine-running text but passes "Connected" as its
            // second argument.
            this.RegisterState("Disconnected", Properties.Resources.Status_Disconnected, text => new DisconnectedState(text));
            this.RegisterState("Connected", Properties.Resources.Status_Connected, text => new ConnectedState(text));

            this.RegisterState("EmptyDisconnected", Properties.Resources.Status_Disconnected,
                text => new EmptyState(text, "Disconnected"));

            this.RegisterState("EmptyConnected", Properties.Resources.Status_Connected,
                text => new EmptyState(text, "Connected"));

            this.RegisterState("Connecting", Properties.Resources.Status_Connecting,
                text => new ConnectingState(text, "Connected"));

            this.RegisterState("EngineRunning", Properties.Resources.Status_EngineRunning,
                text => new EngineRunningState(text, "Connected"));

            this.RegisterState("EmptyEngineRunning", Properties.Resources.Status_EngineRunning,
                text => new EmptyState(text, "Connected"));
        }

        [Pure]
        public bool ContainsState(String stateKey) {
            return this.states.ContainsKey(stateKey);
        }

        public void RegisterState(string stateKey, string stateStatusText, Func<string, IMainState> stateFabric) {
            Contract.Requires(stateKey != null);
            Contract.Requires(stateFabric != null);

            // The text is captured now, while the factory runs only on first access.
            // Dictionary.Add throws ArgumentException for a duplicate key, so each key can be
            // registered once per pool.
            this.states.Add(stateKey, new Lazy<IMainState>(() => stateFabric(stateStatusText)));
        }

        public IMainState GetState(string stateKey) {
            Contract.Requires(stateKey != null);

            // An unregistered key throws KeyNotFoundException from the indexer; the Lazy wrapper
            // returns the same instance on every later call for this key.
            var lazyState = this.states[stateKey];
            return lazyState.Value;
        }
    }
}
