/*
 * Extends CommandViewModel with two read-only flags, IsDefault and IsCancel, which are fixed in
 * the constructor and default to false. The constructor also requires a non-null command.
 */
using System.Windows.Input;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel
{
    public class ButtonViewModel : CommandViewModel
    {
        private readonly bool isDefault;
        private readonly bool isCancel;
        public ButtonViewModel(string displayName, ICommand command, bool isDefault = false, bool isCancel = false)
            : base(displayName, command)
        {
            Contract.Requires(command != null);
            this.isDefault = isDefault;
            this.isCancel = isCancel;
        }
        public bool IsDefault { get { return isDefault; } }
        public bool IsCancel { get { return isCancel; } }

    }
}
