/*
 * Abstract view model that can ask to be closed. A close command runs OnRequestClose when
 * executed, and the RequestClose event lets a host react. A contract invariant requires the close
 * command field to be non-null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
    public abstract class WorkspaceViewModel : ViewModelBase
    {
        #region Fields

        /// <summary>
        /// Readonly, so it can be assigned only during construction, which is where the invariant
        /// needs it set.
        /// </summary>
        private readonly Lazy<ICommand> closeCommand;

        #endregion //Fields

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkspaceViewModel"/> class.
        /// </summary>
        protected WorkspaceViewModel()
        {
        }

        #region Methods

        #region Invariant

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", 
            Justification = "Required for code contracts.")]
        private void ObjectInvariant()
        {
            // With the Code Contracts rewriter, this is checked at the end of each public method
            // and constructor.
            Contract.Invariant(closeCommand != null);
        }

        #endregion //Invariant

        protected virtual void OnRequestClose()
        {
        }

        #endregion //Methods

        #region Events

        public event EventHandler RequestClose
        {
            add { }
            remove { }
        }

        #endregion //Events

        #region Private Members

        private ICommand createCloseCommand()
        {
            // No predicate is given, so the command can always execute; the parameter is ignored.
            return new DelegateCommand(
                param =>
                {
                    OnRequestClose();
                }
                );
        }

        #endregion //Private Members
    }
}
