/*
 * View model holding two hide flags, both true at start. It raises VisibilityChanged when
 * OnPropertyChanged reports a change to either flag, so listeners get one event for both flags.
 */
using SelreNor.Raise.Presentation.ViewModel;
using System;

namespace SelreNor.RaiseHardwareTest.ViewModel
{
    /// <summary>
    /// ViewModel class that represents all data and the behavior of "Visibility" group of a "Tools" menu.
    /// </summary>
    internal sealed class MainVisibilityViewModel : ViewModelBase
    {
        #region Static fields

        /// <summary>
        /// These names are passed to SetProperty and also matched in the switch, so renaming one
        /// but not the other stops VisibilityChanged from being raised.
        /// </summary>
        private const string propCommandsAreHidden = "CommandsAreHidden";
        private const string propLabeledCommandsAreHidden = "LabeledCommandsAreHidden";

        #endregion

        #region Private fields

        private bool commandsAreHidden = true, labeledCommandsAreHidden = true;

        #endregion

        public MainVisibilityViewModel()
        {
        }

        #region ViewModelBase overrides

        protected override void OnPropertyChanged(string propertyName)
        {
            // The base notification runs first, so property-changed subscribers are told before
            // VisibilityChanged fires.
            base.OnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case propCommandsAreHidden:
                // Any other property name falls through the switch without raising the event.
                case propLabeledCommandsAreHidden:
                    OnVisibilityChanged();
                    break;
            }
        }

        #endregion

        #region Properties

        public bool CommandsAreHidden
        {
            get { return commandsAreHidden; }
            set { SetProperty(ref commandsAreHidden, value, propCommandsAreHidden); }
        }

        public bool LabeledCommandsAreHidden
        {
            get { return labeledCommandsAreHidden; }
            set { SetProperty(ref labeledCommandsAreHidden, value, propLabeledCommandsAreHidden); }
        }

        #endregion

        #region Events

        public event EventHandler VisibilityChanged;

        private void OnVisibilityChanged()
        {
            OnEvent(VisibilityChanged);
        }

        #endregion

    }
}
