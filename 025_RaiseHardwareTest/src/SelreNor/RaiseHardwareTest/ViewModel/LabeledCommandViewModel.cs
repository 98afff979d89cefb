using SelreNor.Raise.Presentation.ViewModel;
using System.Windows.Input;

namespace SelreNor.RaiseHardwareTest.ViewModel
{
    /// <summary>
    /// ViewModel class that represents all data and the behavior of commands which can be translated 
    /// to the "File" menu of Ribbon control as small buttons with text.
    /// </summary>
    internal sealed class LabeledCommandViewModel : CommandViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LabeledCommandViewModel"/> class.
        /// </summary>
        public LabeledCommandViewModel(string displayName, ICommand command)
            : base(displayName, command)
        {
        }

        #region Properties

        /// <summary>
        /// Returns or sets command description which is displayed with big text.
        /// </summary>
        public string Description
        {
            // Change notification fires only when the value actually differs.
            get { return this.description; }
            set
            {
                // Compared by string value, so assigning an equal string raises no notification.
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Returns or sets minimum width of a control representing a child command.
        /// </summary>
        public int ButtonTextMinWidth
        {
            get { return this.buttonTextMinWidth; }
            set
            {
                // Any int is accepted; negative values are not checked here.
                if (buttonTextMinWidth != value)
                {
                    buttonTextMinWidth = value;
                    OnPropertyChanged("ButtonTextMinWidth");
                }
            }
        }

        #endregion

        #region Private fields

        private string description;
        private int buttonTextMinWidth;

        #endregion
    }

}
