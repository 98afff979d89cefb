/*
 * Drives dialog windows from view models. WindowViewModel links itself to a content view model,
 * takes its display name, and holds a dialog result whose change raises DialogResultChanged. It
 * also holds an optional modal dialog that OK or cancel hides. DialogViewModel adds lazily built
 * OK and Cancel commands that run callbacks supplied by the caller, set DialogResult, and close
 * through the inherited CloseCommand.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls;


namespace Raise.Presentation.ViewModel
{
    public abstract class WindowViewModel : WorkspaceViewModel
    {
        private ViewModelBase content;

        protected WindowViewModel(ViewModelBase content)
        {
            if( content == null)
                throw new ArgumentNullException("content");

            this.content = content;
            // Gives the content a back reference to this window and copies the content's display
            // name as it stands now.
            content.Window = this;

            this.DisplayName = content.DisplayName;
        }

        public ViewModelBase Content { get { return content; } }

        private bool dialogResult;
        public bool DialogResult
        {
            get { return this.dialogResult; }
            set
            {
                if (this.dialogResult != value)
                {
                    this.dialogResult = value;
                    // The DialogResultChanged event is raised before the property-change
                    // notification.
                    this.OnDialogResultChanged();
                    this.OnPropertyChanged("DialogResult");
                }
            }
        }
        public event EventHandler DialogResultChanged;
        protected virtual void OnDialogResultChanged()
        {
            this.OnEvent(this.DialogResultChanged);
        }

        private ModalDialogViewModel modalDialog;
        public ModalDialogViewModel ModalDialog { get { return this.modalDialog; } set { this.SetProperty(ref this.modalDialog, value); } }

        private void hideModalDialog()
        {
            if( this.modalDialog != null)
                this.modalDialog.Hide();
        }

        /// <summary>
        /// Hides the modal dialog, if one is set, before running the optional action.
        /// </summary>
        public void ModalDialogOk(Action action)
        {
            this.hideModalDialog();

            if( action != null)
                action();
        }

        public void ModalDialogCancel()
        {
            this.hideModalDialog();
        }
    }

    public class DialogViewModel : WindowViewModel
    {
        /// <summary>
        /// All callbacks are optional. Supplying okExecutionFailed switches OK into fail mode: the
        /// button stays enabled, and okCanExecute is checked on click instead of being used to
        /// disable the button.
        /// </summary>
        public DialogViewModel(ViewModelBase content, Action<DialogViewModel> okExecute = null, Func<DialogViewModel, bool> okCanExecute = null, Action<DialogViewModel> okExecutionFailed = null)
            : base(content)
        {
            this.okExecute = okExecute;
            this.okCanExecute = okCanExecute;
            this.okExecutionFailed = okExecutionFailed;

            this.okCommand = new Lazy<ICommand>(() => new DelegateCommand(this.OkCommandExecute, this.OkCommandCanExecute));
            this.cancelCommand = new Lazy<ICommand>(() => new DelegateCommand(this.CancelCommandExecute));
        }

        private bool OkCanFailMode { get { return (this.okExecutionFailed != null); } }

        private bool OkCanExecute()
        {
            return (this.okCanExecute == null)
                ? true
                : this.okCanExecute(this);
        }

        private void OkExecute()
        {
            if( this.okExecute != null)
                this.okExecute(this);
        }

        /// <summary>
        /// Outside fail mode this relies on CanExecute having gated the command, so okExecute runs
        /// without another check. In fail mode, a false okCanExecute calls okExecutionFailed and
        /// leaves the dialog open. On success, the result is set to true before CloseCommand raises
        /// the close request.
        /// </summary>
        private void OkCommandExecute(object param)
        {
            if( !this.OkCanFailMode || (this.OkCanFailMode && this.OkCanExecute()))
            {
                this.OkExecute();
                this.DialogResult = true;
                this.CloseCommand.Execute(null);
            }
            else
            {
                this.okExecutionFailed(this);
            }
        }

        /// <summary>
        /// For example, with okCanExecute returning false: when okExecutionFailed is null the
        /// button is disabled. When it is set, the button is enabled and reports failure on click.
        /// </summary>
        private bool OkCommandCanExecute(object param)
        {
            return this.OkCanFailMode || this.OkCanExecute();
        }

        /// <summary>
        /// Cancel always succeeds. It sets the result to false and closes, with no callback.
        /// </summary>
        private void CancelCommandExecute(object param)
        {
            this.DialogResult = false;
            this.CloseCommand.Execute(null);
        }

        private readonly Lazy<ICommand> okCommand;
        private readonly Lazy<ICommand> cancelCommand;

        private readonly Action<DialogViewModel> okExecute;
        private readonly Action<DialogViewModel> okExecutionFailed;
        private readonly Func<DialogViewModel, bool> okCanExecute;

        public ICommand OkCommand { get { return this.okCommand.Value; } }
        public ICommand CancelCommand { get { return this.cancelCommand.Value; } }

        private const string propCommands = "Commands";

        private ObservableCollection<CommandViewModel> commands;
        public ObservableCollection<CommandViewModel> Commands
        {
            get { return this.GetNotNullProperty(ref this.commands); }
            set { this.SetProperty(ref this.commands, value); }
        }
    }
}
