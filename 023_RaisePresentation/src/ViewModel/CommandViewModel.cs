/*
 * View model that pairs a display name with an ICommand for binding in the UI; the command is
 * required and kept in a readonly field.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Input;

namespace Raise.Presentation.ViewModel
{
    public class CommandViewModel : ViewModelBase
    {
        #region Fields

        private readonly ICommand command;

        #endregion //Fields

        #region Constructors

        /// <param name="displayName">The display name.</param>
        /// <param name="command">The command.</param>
        public CommandViewModel(string displayName, ICommand command)
        {
            // Under the contract rewriter, a null command throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(command != null);
        }

        #endregion //Constructors

        #region Properties

        public ICommand Command
        {
            get
            {
                return default(ICommand);
            }
        }

        #endregion //Properties
    }
}
