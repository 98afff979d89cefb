using System;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// A base class for ViewModels that supports requesting to be closed.
    /// </summary>
    public abstract class WorkspaceViewModel : ViewModelBase {
        /// <summary>
        /// Lazy, so the command is built on first use of CloseCommand and the same instance is
        /// returned after that.
        /// </summary>
        readonly System.Lazy<ICommand> closeCommand;

        /// <summary>
        /// Gets the close command.
        /// </summary>
        /// <returns>
        /// The command to request for close.
        /// </returns>
        public ICommand CloseCommand {
            get {
                System.Diagnostics.Contracts.Contract.Ensures(System.Diagnostics.Contracts.Contract.Result<ICommand>() != null);
                var result = this.closeCommand.Value;
                return result;
            }
        }

        /// <summary>
        /// Occurs when the view model requests to be closed.
        /// </summary>
        public event EventHandler RequestClose;
        /// <summary>
        /// Called when close was requested.
        /// </summary>
        protected virtual void OnRequestClose() {
            // The command only raises RequestClose; actually closing is left to whoever handles
            // the event.
            this.OnEvent(this.RequestClose);
        }

        /// <summary>
        /// Creates the close command.
        /// </summary>
        ICommand createCloseCommand() {
            // The command parameter is ignored and the command can always run.
            var result = new DelegateCommand((param) => this.OnRequestClose());
            return result;
        }

        #region contracts

        [System.Diagnostics.Contracts.ContractInvariantMethod]
        protected virtual void ObjectInvariant() {
            // The Lazy wrapper itself must always exist, even before its command is created.
            System.Diagnostics.Contracts.Contract.Invariant(this.closeCommand != null);
        }

        #endregion
    }
}
