/*
 * Base class for the main window's states. Each state holds its status text, the key of the state
 * to return to when its work finishes, and two flags that hide commands. Every action a user can
 * trigger is a virtual method that takes the view model and its data. By default it only checks
 * that both arguments are non-null and does nothing else. A subclass overrides just the actions
 * that mean something in that state, so an action sent to the wrong state is silently ignored.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Hardware;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	/// <summary>
	/// Contract.Requires placed in these methods are attached by the contracts tooling through the
	/// paired MainStateContracts class.
	/// </summary>
	[ContractClass(typeof(MainStateContracts))]
	internal abstract class MainState : IMainState
	{
		#region Properties
		public string StatusText { get; private set; }
		/// <summary>
		/// Pool key of the state that follows once this state's work ends, such as Connected after
		/// Moving; null when there is none.
		/// </summary>
		public string DoneStateKey { get; private set; }

		/// <summary>
		/// Fixed per instance; they are read when the state becomes active.
		/// </summary>
		public bool CommandsAreHidden { get; private set; }
		public bool LabeledCommandsAreHidden { get; private set; }
		#endregion

		#region Constructors
		protected MainState(string statusText, string doneStateKey = null, bool commandsAreHidden = false,
			                bool labeledCommandsAreHidden = false)
		{
			Contract.Requires(statusText != null);
			Contract.Ensures(this.StatusText != null);

			this.StatusText = statusText;
			this.DoneStateKey = doneStateKey;
			this.CommandsAreHidden = commandsAreHidden;
			this.LabeledCommandsAreHidden = labeledCommandsAreHidden;
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Every action below does nothing here; only the argument checks run, and overrides repeat
		/// those checks.
		/// </summary>
		public virtual void ConnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void DisconnectHardware(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void DetectDevice(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void GetStatus(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		/// <summary>
		/// Stop comes in two forms, with and without the coordinate text naming the axis; both do
		/// nothing here.
		/// </summary>
		public virtual void Stop(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void AbortEngineWorking(MainViewModel viewModel, MainViewModelData viewModelData)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void Stop(MainViewModel viewModel, MainViewModelData viewModelData, string coordinateText)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		/// <summary>
		/// MoveEngine comes in two forms, with and without the value text; the direction is passed
		/// in both.
		/// </summary>
		public virtual void MoveEngine(MainViewModel viewModel, MainViewModelData viewModelData,
			                           string coordinateText, MoveDirection direction)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void MoveEngine(MainViewModel viewModel, MainViewModelData viewModelData,
			                           string coordinateText, MoveDirection direction, string valueText)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}

		public virtual void RotateEngine(MainViewModel viewModel, MainViewModelData viewModelData, string coordinateText,
			                             RotationDirection direction, string valueText, string unitText)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires<ArgumentNullException>(viewModelData != null);
		}
		#endregion MainState
	}
}
