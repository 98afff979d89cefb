using System;
using System.Windows;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// Provides a context for a window.
    /// </summary>
    public abstract class WindowViewModel : WorkspaceViewModel {
        /// <summary>
        /// Nothing in this class assigns content, so Content stays null unless it is set elsewhere.
        /// </summary>
        ViewModelBase content;
        bool dialogResult;
        ModalDialogViewModel modalDialog;

        /// <summary>
        /// Gets the content of the window.
        /// </summary>
        public ViewModelBase Content {
            get {
                var result = this.content;
                return result;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating the result of interaction with
        /// the dialog.
        /// </summary>
        /// <value>If <c>true</c> then Ok; otherwise, false.</value>
        public bool DialogResult {
            get {
                var result = this.dialogResult;
                return result;
            }
            set {
                // Setting the same value raises no events, so handlers see only real changes.
                if (this.dialogResult != value) {
                    this.dialogResult = value;
                    // DialogResultChanged is raised before PropertyChanged, so its handlers see
                    // the new value before bindings do.
                    this.OnDialogResultChanged();
                    this.OnPropertyChanged("DialogResult");
                }
            }
        }

        /// <summary>
        /// Gets or sets the modal dialog to show in window.
        /// </summary>
        /// <value>The modal dialog to show.</value>
        public ModalDialogViewModel ModalDialog {
            get {
                var result = this.modalDialog;
                return result;
            }
            set {
                this.SetProperty(ref this.modalDialog, value, "ModalDialog");
            }
        }

        private void hideModalDialog() {
            // Having no modal dialog is allowed; the OK and Cancel paths then do nothing but run
            // the action.
            if (this.modalDialog != null) {
                // The dialog is hidden but ModalDialog is not cleared, so it still holds the same
                // instance afterwards.
                this.modalDialog.Hide();
            }
        }

        /// <summary>
        /// Commits the changes after the modal dialog is closed successfully.
        /// </summary>
        /// <param name="action">The additional action to perform
        /// along with committing the modal dialog (may be null).</param>
        public void ModalDialogOk(Action action) {
            // The dialog is hidden first, so the action runs after the dialog is no longer shown.
            this.hideModalDialog();

            if (action != null)
                action();
        }

        /// <summary>
        /// Closes the modal dialog, rejecting the changes.
        /// </summary>
        public void ModalDialogCancel() {
            this.hideModalDialog();
        }

        /// <summary>
        /// Occurs when the dialog result changes.
        /// </summary>
        public event EventHandler DialogResultChanged;
        /// <summary>
        /// Call when the dialog result changes.
        /// </summary>
        protected virtual void OnDialogResultChanged() {
            this.OnEvent(this.DialogResultChanged);
        }

        #region contracts

        [System.Diagnostics.Contracts.ContractInvariantMethod]
        protected override void ObjectInvariant() {
            // No extra invariants; this only keeps the base checks in force.
            base.ObjectInvariant();
        }

        #endregion
    }
}
