using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates {
	/// <summary>
	/// Default implementation of hardware that represents state of robot before connecting and preferences window opening.
	/// </summary>
	internal sealed class EmptyState : MainState {
		#region Methods

		/// <summary>
		/// Initial state before connecting; none of the state flags are set.
		/// </summary>
		public EmptyState(string statusText, string doneStateKey = null)
			: base(statusText, doneStateKey) {
			// Repeats the base requirement for the status text.
			Contract.Requires(statusText != null);
		}

		#endregion
	}
}
