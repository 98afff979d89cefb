/*
 * ICommand built from delegates: Execute passes its parameter to the execute action, and
 * CanExecute asks the optional predicate. CanExecuteChanged handlers are attached to
 * CommandManager.RequerySuggested, so WPF decides when CanExecute is queried again instead of the
 * command raising the event itself.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Windows.Input;

namespace Raise.Presentation
{
    public class DelegateCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public DelegateCommand(Action<object> execute)
            : this(execute, null)
        {
            // The chained constructor runs first and already throws ArgumentNullException for a
            // null execute.
            Contract.Requires(execute != null);
        }

        public DelegateCommand(Action<object> execute, Predicate<object> canExecute)
        {
            Contract.Requires<ArgumentNullException>(execute != null);

            this.execute = execute;
            this.canExecute = canExecute;
        }

        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // Without a predicate the command can always execute.
            return canExecute == null ? true : canExecute(parameter);
        }

        public event EventHandler CanExecuteChanged
        {
            // RequerySuggested holds handlers weakly, so a subscriber must keep its own reference
            // to the delegate or it may be collected.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }
}
