/*
 * State that allows no action; it only shows status text and may name a done key.
 */
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	internal sealed class EmptyState : MainState
	{
		public EmptyState(string statusText, string doneStateKey = null)
			: base(statusText, doneStateKey)
		{
			Contract.Requires(statusText != null);
		}
	}
}
