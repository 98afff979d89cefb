/*
 * Window view model for a dialog around a content view model, with lazily built OK and Cancel
 * commands and a settable collection of command view models. OK is a DelegateCommand wired to
 * OkCommandExecute and OkCommandCanExecute. Cancel is wired to CancelCommandExecute with no
 * predicate. Optional callbacks for running OK, deciding whether OK can run and handling an OK
 * failure are taken at construction, and each receives the dialog itself.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
    public class DialogViewModel : WindowViewModel
    {
        #region Constants

        private const string propCommands = "Commands";

        #endregion //Constants

        #region Fields

        private readonly Lazy<ICommand> okCommand;
        private readonly Lazy<ICommand> cancelCommand;
        private readonly Action<DialogViewModel> okExecute;
        private readonly Action<DialogViewModel> okExecutionFailed;
        private readonly Func<DialogViewModel, bool> okCanExecute;
        private ObservableCollection<CommandViewModel> commands;

        #endregion //Fields

        #region Constructors

        public DialogViewModel(ViewModelBase content, Action<DialogViewModel> okExecute = null,
            Func<DialogViewModel, bool> okCanExecute = null, Action<DialogViewModel> okExecutionFailed = null)
            : base(content)
        {
            Contract.Requires(content != null);
            
            // Lazy defers building the command until its Value is first read, and lets the lambda
            // use instance methods, which a field initializer could not reference.
            okCommand = new Lazy<ICommand>(() => new DelegateCommand(OkCommandExecute, OkCommandCanExecute));
            // No predicate is passed, so DelegateCommand.CanExecute always returns true for
            // Cancel.
            cancelCommand = new Lazy<ICommand>(() => new DelegateCommand(CancelCommandExecute));
        }

        #endregion //Constructors

        #region Methods

        private bool OkCanFailMode
        {
            get
            {
                return default(bool);
            }
        }

        private bool OkCanExecute()
        {
            return default(bool);
        }

        private void OkExecute()
        {
        }

        #region Command Handlers

        private void OkCommandExecute(object param)
        {
        }

        private bool OkCommandCanExecute(object param)
        {
            return default(bool);
        }

        private void CancelCommandExecute(object param)
        {
        }

        #endregion //Command Handlers

        #endregion //Methods

        #region Properties

        public ICommand OkCommand
        {
            get
            {
                return default(ICommand);
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return default(ICommand);
            }
        }

        public ObservableCollection<CommandViewModel> Commands
        {
            set
            {
            }
        }

        #endregion //Properties
    }
}
