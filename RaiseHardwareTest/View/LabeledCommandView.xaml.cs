using System.Windows;
using System.Windows.Controls;
using Raise.Presentation;
using System.Diagnostics.CodeAnalysis;

namespace RaiseHardwareTest.View
{
    /// <summary>
    /// Provides the view of the command list with label.
    /// </summary>
    public partial class LabeledCommandView : UserControl
    {
        public LabeledCommandView()
        {
            InitializeComponent();
        }
    }
}
