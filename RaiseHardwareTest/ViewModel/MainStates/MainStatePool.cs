/*
 * Registry of main window states keyed by string. Each key is bound to its status text and a
 * factory. The state object is built lazily, thread-safely, on the first GetState for that key,
 * and the same instance is returned afterward. The default set registers seven states. Moving and
 * Rotating share one state class but get separate instances. Disconnecting and Detecting use
 * EmptyState with different done keys.
 */
using System;
using System.Collections.Generic;
using RaiseHardwareTest.Properties;
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed class MainStatePool
	{
		/// <summary>
		/// Public aliases of MainStateKeys so callers can name the core states through the pool.
		/// </summary>
		public const string DisconnectedKey = MainStateKeys.Disconnected;
		public const string DisconnectingKey = MainStateKeys.Disconnecting;
		public const string ConnectedKey = MainStateKeys.Connected;
		public const string ConnectingKey = MainStateKeys.Connecting;

		#region Variables
		/// <summary>
		/// Lazy wrappers delay building each state until it is first asked for, so unused states
		/// are never created.
		/// </summary>
		private readonly IDictionary<string, Lazy<IMainState>> states = new Dictionary<string, Lazy<IMainState>>();
		#endregion

		#region Constructors
		public MainStatePool(bool registerDefaultStates = false)
		{
			if (registerDefaultStates)
				this.registerDefaultStates();
		}
		#endregion

		#region Private Methods
		private void registerDefaultStates()
		{
			RegisterState(MainStateKeys.Disconnected, Resources.Main_State_Disconnected, text => new DisconnectedState(text));
			RegisterState(MainStateKeys.Connected, Resources.Main_State_Connected, text => new ConnectedState(text));
			RegisterState(MainStateKeys.Disconnecting, Resources.Main_State_Disconnecting,
				text => new EmptyState(text, doneStateKey: MainStateKeys.Disconnected));

			RegisterState(MainStateKeys.Connecting, Resources.Main_State_Connecting,
				text => new ConnectingState(text, doneStateKey: MainStateKeys.Connected));
			RegisterState(MainStateKeys.Moving, Resources.Main_State_Moving,
				text => new EngineRunningState(text, doneStateKey: MainStateKeys.Connected));
			RegisterState(MainStateKeys.Rotating, Resources.Main_State_Rotating,
				text => new EngineRunningState(text, doneStateKey: MainStateKeys.Connected));
			RegisterState(MainStateKeys.Detecting, Resources.Main_State_Detecting,
				text => new EmptyState(text, doneStateKey: MainStateKeys.Connected));
		}
		#endregion

		#region Public Members
		[Pure]
		public bool ContainsState(string stateKey)
		{
			// Null-safe: a null key gives false instead of the exception the dictionary would
			// throw.
			return (stateKey != null) && states.ContainsKey(stateKey);
		}

		public void RegisterState(string stateKey, string stateStatusText, Func<string, IMainState> stateFabric)
		{
			Contract.Requires(stateKey != null);
			Contract.Requires(stateFabric != null);

			// The status text is captured now, while the factory runs later. A key already
			// registered makes Dictionary.Add throw ArgumentException.
			states.Add(stateKey, new Lazy<IMainState>(() => stateFabric(stateStatusText), true));
		}

		public IMainState GetState(string stateKey)
		{
			Contract.Requires(stateKey != null);

			// An unregistered key throws KeyNotFoundException; the first call for a key runs its
			// factory.
			return states[stateKey].Value;
		}
		#endregion MainStatePool
	}
}
