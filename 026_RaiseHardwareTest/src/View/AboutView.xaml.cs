using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Raise.Presentation;
using RaiseHardwareTest.Hardware;
using Ralsavel.ObjectModel;
using RaiseHardwareTest.Properties;

namespace RaiseHardwareTest.View
{
    public partial class AboutView : UserControl
    {
	}
}
