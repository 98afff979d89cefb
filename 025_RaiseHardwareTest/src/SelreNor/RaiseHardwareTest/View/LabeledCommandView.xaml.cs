/*
 * WPF user control whose layout and content come entirely from its paired XAML markup.
 */
namespace SelreNor.RaiseHardwareTest.View
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media.Animation;
	using SelreNor.RaiseHardwareTest.ViewModel;
	using SelreNor.Presentation;
	using SelreNor.Presentation.Mvvm;

	public partial class LabeledCommandView : UserControl
	{
		public LabeledCommandView()
		{
			// Builds the XAML-defined content; skipping this call leaves the control empty.
			InitializeComponent();
		}
	}
}
