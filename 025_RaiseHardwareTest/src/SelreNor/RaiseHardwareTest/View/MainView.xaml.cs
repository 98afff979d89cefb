/*
 * WPF user-control code-behind whose constructor only builds the layout declared in the matching
 * XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace SelreNor.RaiseHardwareTest.View{
    public partial class MainView : UserControl{
        #region コンストラクタ

        public MainView(){
            // Named XAML elements are only available after this call.
            InitializeComponent();
        }

        #endregion
    }
}
