/*
 * Passes a display name and command to the base view model, and adds a description and a minimum
 * button-text width, each setter calling OnPropertyChanged with the property name only when the
 * stored value actually changes.
 */
using System.Windows.Input;
using Raise.Presentation.ViewModel;


namespace RaiseHardwareTest.ViewModel
{
	internal sealed class LabeledCommandViewModel : CommandViewModel
	{

		#region Contructors

		public LabeledCommandViewModel(string displayName, ICommand command) : base(displayName, command) { }

		#endregion

		/// <summary>
		/// Both fields stay null or zero until a caller assigns them.
		/// </summary>
		private string description  = default(string);
		private int    buttonTextMinWidth = default(int);

		#region Properties

		public string Description {
			get { return description; }
			set {
				if (description != value) {
					description = value;
					OnPropertyChanged("Description");
				}
			}
		}

		public int ButtonTextMinWidth {
			get { return buttonTextMinWidth; }
			set {
				if (buttonTextMinWidth != value) {
					buttonTextMinWidth = value;
					OnPropertyChanged("ButtonTextMinWidth");
				}
			}
		}
	
		#endregion
	}
}
