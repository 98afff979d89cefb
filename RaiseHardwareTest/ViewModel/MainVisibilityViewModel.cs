/*
 * View model holding two visibility flags for the main window's commands. Both start as true, so
 * commands are hidden until something shows them. Any property change notification naming either
 * flag also raises VisibilityChanged after the normal notification. Listeners can therefore react
 * to both flags through one event.
 */
using System;

namespace RaiseHardwareTest.ViewModel
{
	internal sealed class MainVisibilityViewModel : Raise.Presentation.ViewModel.ViewModelBase
	{
		#region Constants
		private const string propCommandsAreHidden = "CommandsAreHidden";
		private const string propLabeledCommandsAreHidden = "LabeledCommandsAreHidden";
		#endregion

		#region Variables
		private bool commandsAreHidden = true;
		private bool labeledCommandsAreHidden = true;
		#endregion

		#region Constructors
		public MainVisibilityViewModel()
		{
		}
		#endregion

		#region Overrided Methods
		/// <summary>
		/// Matches on the constant names passed by the setters; renaming a property without its
		/// constant would stop the event.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			switch (propertyName)
			{
				case propCommandsAreHidden:
				case propLabeledCommandsAreHidden:
					// Runs after the base notification, so VisibilityChanged handlers see the new
					// value already stored.
					OnVisibilityChanged();
					break;
			}
		}
		#endregion

		#region VisibilityChanged Event
		public event EventHandler VisibilityChanged;
		private void OnVisibilityChanged()
		{
			OnEvent(VisibilityChanged);
		} // MainVisibilityViewModel.OnVisibilityChanged()
		#endregion

		#region Public Members
		#region Properties

		public bool CommandsAreHidden
		{
			get { return this.commandsAreHidden; }
			set { base.SetProperty(ref this.commandsAreHidden, value, propCommandsAreHidden); }
		}

		public bool LabeledCommandsAreHidden
		{
			get { return this.labeledCommandsAreHidden; }
			set { base.SetProperty(ref this.labeledCommandsAreHidden, value, propLabeledCommandsAreHidden); }
		}
		#endregion
		#endregion MainVisibilityViewModel
	}
}
