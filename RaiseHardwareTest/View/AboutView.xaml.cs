/*
 * Code-behind for a user control; construction just loads its markup.
 */
using System.Windows.Controls;

namespace RaiseHardwareTest.View {

    public partial class AboutView : UserControl {

        public AboutView() {
            InitializeComponent();
        }
    }
}
