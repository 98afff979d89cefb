/*
 * Sealed, concrete WindowViewModel for windows that need only the base behaviour around a non-null
 * content view model.
 */
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel
{
    public sealed class DefaultWindowViewModel : WindowViewModel
    {
        public DefaultWindowViewModel(ViewModelBase content)
            : base(content)
        {
            Contract.Requires(content != null);
        }
    }
}
