/*
 * Gives workspace view models a lazily created CloseCommand. Executing it raises RequestClose
 * through OnRequestClose, which subclasses may override.
 */
using System;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
    public abstract class WorkspaceViewModel : ViewModelBase
    {
        private readonly Lazy<ICommand> closeCommand;

        protected WorkspaceViewModel()
        {
            // The Lazy is created without thread safety, so simultaneous first reads from several
            // threads are not guarded.
            this.closeCommand = new Lazy<ICommand>(() => new DelegateCommand(param => this.OnRequestClose()), false);
        }

        public ICommand CloseCommand
        {
            get
            {
                return this.closeCommand.Value;
            }
        }

        public event EventHandler RequestClose;

        protected virtual void OnRequestClose()
        {
            this.OnEvent(this.RequestClose);
        }
    }
}
