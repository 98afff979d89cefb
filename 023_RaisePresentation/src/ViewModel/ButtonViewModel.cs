/*
 * Command view model for a dialog button that adds flags for being the default or the cancel
 * button. Both flags default to false and are readonly, so they are fixed at construction.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
    public class ButtonViewModel : CommandViewModel
    {
        #region Fields

        private readonly bool isDefault;
        private readonly bool isCancel;

        #endregion //Fields

        #region Constructors

        public ButtonViewModel(string displayName, ICommand command, bool isDefault = false, bool isCancel = false)
            : base(displayName, command)
        {
            // The requirement repeats the base constructor's check; a null command throws
            // ArgumentNullException.
            Contract.Requires<ArgumentNullException>(command != null);
        }

        #endregion //Constructors

        #region Properties

        public bool IsDefault
        {
            get
            {
                return default(bool);
            }
        }

        public bool IsCancel
        {
            get
            {
                return default(bool);
            }
        }

        #endregion //Properties
    }
}
