using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Raise.Presentation;
using System.Windows.Markup;

namespace RaiseHardwareTest.View
{
	/// <summary>
	/// Provides the view of controls and commands: the main application operating view.
	/// </summary>
	public partial class MainView : UserControl
	{
		public MainView()
		{
			InitializeComponent();
		}
	}
}
