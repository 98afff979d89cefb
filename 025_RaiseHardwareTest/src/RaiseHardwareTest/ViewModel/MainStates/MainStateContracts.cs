/*
 * Contract class paired with MainState for the contracts tooling; its constructor is private and
 * its GetStatus override is empty, so it adds no behavior of its own.
 */
using System.Diagnostics.Contracts;

namespace RaiseHardwareTest.ViewModel.MainStates
{
	[ContractClassFor(typeof(MainState))]
	internal class MainStateContracts : MainState
	{
		#region Constructors
		private MainStateContracts(string statusText, string doneStateKey = null, bool commandsAreHidden = false,
			                       bool labeledCommandsAreHidden = false)
			: base(statusText, doneStateKey, commandsAreHidden, labeledCommandsAreHidden)
		{
		}
		#endregion

		#region Public Members
		public override void GetStatus(MainViewModel viewModel, MainViewModelData viewModelData)
		{
		}
		#endregion MainStateContracts
	}
}
