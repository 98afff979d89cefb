using SelreNor.RaiseHardwareTest.Properties;
using System;
using System.Collections.Generic;

namespace SelreNor.RaiseHardwareTest.ViewModel.MainStates
{
    /// <summary>
    /// Stores states of application that can be switched when it is needed.
    /// </summary>
    internal sealed class MainStatePool
    {
        #region States that are already registered

        /// <summary>
        /// Represents a "Disconnected" state.
        /// </summary>
        public const string Disconnected = "Disconnected";

        /// <summary>
        /// Represents a "Connected" state.
        /// </summary>
        public const string Connected = "Connected";

        /// <summary>
        /// Represents a "Disconnecting" state.
        /// </summary>
        public const string Disconnecting = "Disconnecting";

        /// <summary>
        /// Represents a "Connecting" state.
        /// </summary>
        public const string ConnectingState = "Connecting";

        /// <summary>
        /// Represents a "Motion" state.
        /// </summary>
        public const string Motion = "Moving";

        /// <summary>
        /// Represents a "Rotating" state.
        /// </summary>
        public const string Rotation = "Rotating";

        /// <summary>
        /// Represents a "Detecting" state.
        /// </summary>
        public const string Detecting = "Detecting";

        #endregion

        /// <summary>
        /// Each state is created lazily on first lookup and then reused; a key maps to exactly one
        /// instance.
        /// </summary>
        private readonly IDictionary<string, Lazy<IMainState>> states = new Dictionary<string, Lazy<IMainState>>();

        /// <summary>
        /// Initializes a new instance of <see cref="MainStatePool"/> class.
        /// </summary>
        /// <param name="registerDefaultStates">When is set to <c>true</c> all default states are registered.</param>
        public MainStatePool(bool registerDefaultStates = false)
        {
            // By default the pool starts empty, and the caller must register every key it later
            // looks up.
            if (registerDefaultStates)
                this.registerDefaultStates();
        }

        private void registerDefaultStates()
        {
            this.RegisterState(Disconnected, Resources.Main_State_Disconnected,
                text => new DisconnectedState(text));

            this.RegisterState(Connected, Resources.Main_State_Connected,
                text => new ConnectedState(text));

            this.RegisterState(Disconnecting, Resources.Main_State_Disconnecting,
                text =>
                {
                    // Operations finishing in the Disconnecting state lead to Disconnected.
                    const string doneStateKey = Disconnected; // Finishing state.
                    return new EmptyState(text, doneStateKey);
                });

            this.RegisterState(ConnectingState, Resources.Main_State_Connecting,
                text =>
                {
                    // A completed connection leads to Connected.
                    const string doneStateKey = Connected; // Finishing state.
                    return new ConnectingState(text, doneStateKey);
                });

            // Moving and Rotating share the state type but are distinct keys with their own
            // instances and status texts.
            this.RegisterState(Motion, Resources.Main_State_Moving,
                text =>
                {
                    const string doneStateKey = Connected; // Finishing state.
                    return new EngineRunningState(text, doneStateKey);
                });

            this.RegisterState(Rotation, Resources.Main_State_Rotating,
                text =>
                {
                    const string doneStateKey = Connected; // Finishing state.
                    return new EngineRunningState(text, doneStateKey);
                });

            // Detecting ends in Connected, like the other operations that run while connected.
            this.RegisterState(Detecting, Resources.Main_State_Detecting,
                text =>
                {
                    const string doneStateKey = Connected; // Finishing state.
                    return new EmptyState(text, doneStateKey);
                });
        }

        /// <summary>
        /// Determines if state <paramref name="stateKey"/> has been registered or not.
        /// </summary>
        /// <param name="stateKey">State key.</param>
        /// <returns><c>True</c> if state <paramref name="stateKey"/> has been registered, <c>false</c> otherwise.</returns>
        public bool ContainsState(string stateKey)
        {
            // A null key would make the dictionary throw, so it is reported as not registered
            // instead.
            if (stateKey == null)
                return false;
            return this.states.ContainsKey(stateKey);
        }

        /// <summary>
        /// Registers a new state.
        /// </summary>
        /// <param name="stateKey">State key.</param>
        /// <param name="stateStatusText">Status text.</param>
        /// <param name="stateFabric">Method that creates a new instance of <see cref="IMainState"/> with
        /// status text <paramref name="stateStatusText"/>.</param>
        public void RegisterState(string stateKey, string stateStatusText, Func<string, IMainState> stateFabric)
        {
            // Registering a duplicate key throws ArgumentException, and a null key throws
            // ArgumentNullException. The factory does not run until the state is first requested.
            this.states.Add(stateKey,
                new Lazy<IMainState>(() => stateFabric(stateStatusText), isThreadSafe: true));
        }

        /// <summary>
        /// Returns state by its key.
        /// </summary>
        /// <param name="stateKey">State key.</param>
        /// <returns>State by its key.</returns>
        public IMainState GetState(string stateKey)
        {
            // An unregistered key throws KeyNotFoundException. The factory runs at most once even
            // with concurrent callers.
            return this.states[stateKey].Value;
        }
    }
}
