/*
 * Holds two visibility flags, one for commands and one for labeled commands. Each setter ignores
 * an assignment of the current value, so notifications fire only on a real change. Each such
 * change raises PropertyChanged and then the single VisibilityChanged event.
 */
using System;
using Raise.Presentation.ViewModel;
using System.Diagnostics.CodeAnalysis;

namespace RaiseHardwareTest.ViewModel
{
    /// <summary>
    /// Provides the view-model of the main components visibility.
	/// </summary>
	internal sealed class MainVisibilityViewModel : ViewModelBase
	{
		#region Private Constants and Variables

		/// <summary>
		/// These names serve both as the notification name and as the filter in OnPropertyChanged,
		/// so renaming a property must keep them in step.
		/// </summary>
		private const string propCommandsAreHidden = "CommandsAreHidden";
		private const string propLabeledCommandsAreHidden = "LabeledCommandsAreHidden";

		private bool commandsAreHidden;
		private bool labeledCommandsAreHidden;

		#endregion

		#region Public Properties

		public bool CommandsAreHidden
		{
			get { return commandsAreHidden; }
			set
			{
				if (commandsAreHidden == value) { return; }
				commandsAreHidden = value;
				OnPropertyChanged(propCommandsAreHidden);
			}
		}

		public bool LabeledCommandsAreHidden
		{
			get { return labeledCommandsAreHidden; }
			set
			{
				if (labeledCommandsAreHidden == value) { return; }
				labeledCommandsAreHidden = value;
				OnPropertyChanged(propLabeledCommandsAreHidden);
			}
		}

		#endregion

		#region Events

		public event EventHandler VisibilityChanged;

		#endregion

		#region Not-Public Methods

		/// <summary>
		/// Base notification runs first; only the two flag names go on to VisibilityChanged, and
		/// other property names stop at the base.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == propCommandsAreHidden || propertyName == propLabeledCommandsAreHidden)
			{
				OnVisibilityChanged();
			}
		}

		private void OnVisibilityChanged()
		{
			// The handler is copied to a local first, so an unsubscribe between the null test and
			// the call cannot leave a null delegate.
			var handler = VisibilityChanged;
			if (handler != null) { handler(this, EventArgs.Empty); }
		}

		#endregion
	}
}
