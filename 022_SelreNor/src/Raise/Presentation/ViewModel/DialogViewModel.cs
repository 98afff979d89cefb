/*
 * Backs a dialog that closes with an OK or Cancel result. OkCommand and CancelCommand read their
 * ICommand from lazy fields; createOkCommand and createCancelCommand build DelegateCommands bound
 * to the private handlers. OK runs the caller's okExecute callback, sets DialogResult to true and
 * then runs the inherited CloseCommand, while Cancel sets it to false and closes. Optional
 * delegates set whether OK is enabled and whether a refused OK goes to a failure callback instead.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Collections.ObjectModel;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// Provides a context for the dialog.
    /// </summary>
    public class DialogViewModel : WindowViewModel {
        readonly System.Lazy<ICommand> okCommand;
        readonly System.Lazy<ICommand> cancelCommand;

        readonly Action<DialogViewModel> okExecute;
        readonly Action<DialogViewModel> okExecutionFailed;
        readonly Func<DialogViewModel, bool> okCanExecute;

        const string propCommands = "Commands";
        ObservableCollection<CommandViewModel> commands;

        /// <summary>
        /// Fail mode is on whenever a failure callback was supplied, whatever okCanExecute returns.
        /// </summary>
        private bool OkCanFailMode {
            get {
                var result = this.okExecutionFailed != null;
                return result;
            }
        }

        /// <summary>
        /// With no okCanExecute delegate the dialog counts as always confirmable.
        /// </summary>
        private bool OkCanExecute() {
            var result = this.okCanExecute != null ? this.okCanExecute(this) : true;
            return result;
        }

        private void OkExecute() {
            if (this.okExecute != null) {
                this.okExecute(this);
            }
        }

        private void OkCommandExecute(object param) {
            // This reduces to "not fail mode, or okCanExecute allows it". For example, in fail
            // mode with okCanExecute returning false, okExecutionFailed runs and the dialog stays
            // open.
            if (!this.OkCanFailMode || this.OkCanFailMode && this.OkCanExecute()) {
                // commit success
                this.OkExecute();
                // close OK
                this.DialogResult = true;
                // DialogResult is set before the close request, so RequestClose handlers already
                // see true.
                this.CloseCommand.Execute(null);
            } else {
                // commit failed
                this.okExecutionFailed(this);
            }
        }

        private bool OkCommandCanExecute(object param) {
            // In fail mode the button stays enabled so a click can reach the failure callback;
            // otherwise it follows OkCanExecute.
            var result = this.OkCanFailMode || this.OkCanExecute();
            return result;
        }

        private void CancelCommandExecute(object param) {
            // close cancel
            this.DialogResult = false;
            this.CloseCommand.Execute(null);
        }

        /// <summary>
        /// Gets the Ok command which may act as a confirmation.
        /// </summary>
        /// <value>The ok command.</value>
        public ICommand OkCommand {
            get {
                var result = this.okCommand.Value;
                return result;
            }
        }

        /// <summary>
        /// Gets the cancel command which ignores the changes made
        /// to the dialog and closes it.
        /// </summary>
        /// <value>The cancel command.</value>
        public ICommand CancelCommand {
            get {
                var result = this.cancelCommand.Value;
                return result;
            }
        }

        /// <summary>
        /// Gets the item-specific commands for the dialog.
        /// </summary>
        public ObservableCollection<CommandViewModel> Commands {
            get {
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<ObservableCollection<CommandViewModel>>() != null);
                // The Ensures contract promises callers a non-null collection.
                var result = this.GetNotNullProperty(ref this.commands, propCommands);
                return result;
            }
            set {
                this.SetProperty(ref this.commands, value, propCommands);
            }
        }

        ICommand createOkCommand() {
            var result = new DelegateCommand(this.OkCommandExecute, this.OkCommandCanExecute);
            return result;
        }

        ICommand createCancelCommand() {
            var result = new DelegateCommand(this.CancelCommandExecute);
            return result;
        }

        #region contracts

        /// <summary>
        /// Adds no invariant beyond the base class's check on the close command.
        /// </summary>
        [System.Diagnostics.Contracts.ContractInvariantMethod]
        protected override void ObjectInvariant() {
            base.ObjectInvariant();
        }

        #endregion
    }
}
