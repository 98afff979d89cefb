/*
 * Internal, sealed ModelWindowBase subclass with only a parameterless constructor.
 */
using System.Diagnostics.Contracts;
using System.Windows;
using Raise.Presentation.ViewModel;

namespace Raise.Presentation.Controls
{
    internal sealed class EmulationWindow : ModelWindowBase
    {
        public EmulationWindow()
        {
        }
    }
}
