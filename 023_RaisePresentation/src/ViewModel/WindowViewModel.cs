/*
 * Abstract view model for a window. It wraps a required content view model, holds a dialog result
 * with a change event, and can host a modal dialog view model. The modal dialog is closed through
 * ModalDialogOk, which takes an action, or ModalDialogCancel, which takes none.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel
{
    public abstract class WindowViewModel : WorkspaceViewModel
    {
        #region Fields

        private ViewModelBase content;
        private bool dialogResult;
        private ModalDialogViewModel modalDialog;

        #endregion //Fields

        #region Constructors

        /// <summary>
        /// CA2214 is suppressed, so analysis does not flag calls to overridable members from this
        /// constructor.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected WindowViewModel(ViewModelBase content)
        {
            // A null content throws ArgumentNullException; DialogViewModel and
            // DefaultWindowViewModel pass their content straight through.
            Contract.Requires<ArgumentNullException>(content != null);
        }

        #endregion //Constructors

        #region Methods

        private void hideModalDialog()
        {
        }

        public void ModalDialogOk(Action action)
        {
        }

        public void ModalDialogCancel()
        {
        }

        #endregion //Methods

        #region Properties

        public ViewModelBase Content
        {
            get
            {
                return default(ViewModelBase);
            }
        }

        public bool DialogResult
        {
            get
            {
                return default(bool);
            }
            set
            {
            }
        }

        public ModalDialogViewModel ModalDialog
        {
            get
            {
                return default(ModalDialogViewModel);
            }
            set
            {
            }
        }

        #endregion //Properties

        #region Events

        public event EventHandler DialogResultChanged
        {
            add { }
            remove { }
        }

        /// <summary>
        /// Protected virtual raiser paired with DialogResultChanged, so subclasses can override it.
        /// </summary>
        protected virtual void OnDialogResultChanged()
        {
        }

        #endregion //Events
    }
}
