using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest.ViewModel {
	/// <summary>
	/// Represents <see cref="CommandViewModel">command</see> that can be represented with button with text and tool-tip.
	/// </summary>
	internal sealed class LabeledCommandViewModel : CommandViewModel {
		#region Fields

		/// <summary>
		/// Tool-tip text.
		/// </summary>
		private string description;
		/// <summary>
		/// Minimum width of the button text.
		/// </summary>
		private int buttonTextMinWidth;

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the text that tool-tip will contain.
		/// </summary>
		/// <value>The text that tool-tip will contain.</value>
		public string Description {
			get { return default(string); }
			set { }
		}

		/// <summary>
		/// Gets or sets the minimum width of button text.
		/// </summary>
		/// <value>The minimum width of button text.</value>
		public int ButtonTextMinWidth {
			get { return default(int); }
			set { }
		}

		#endregion
	}
}
