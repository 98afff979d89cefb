/*
 * Base user control for modal dialogs that exposes an IsShown flag and an OverlayOn element as WPF
 * dependency properties. Derived dialogs call InitializeDialog and may pass true to manage their
 * own invisibility. A static change callback for IsShown and private show, hide and overlay-check
 * steps hold the dialog's runtime behaviour.
 */
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Controls;
using Raise.Presentation.Properties;

namespace Raise.Presentation.Controls
{
    public class ModalDialogBase : UserControl
    {
        private bool parentWasEnabled;
        private bool manualDialogInvisibility;

        #region Methods

        #region Protected Methods

        protected void InitializeDialog(bool manualDialogInvisibility = false)
        {
        }

        #endregion //Protected Methods

        #region Private Methods

        private void checkOverlayOnProperty()
        {
        }

        private void show()
        {
        }

        private void hide()
        {
        }

        #endregion //Private Methods

        #endregion //Methods

        #region Static Constructor

        static ModalDialogBase()
        {
        }

        #endregion //Static Constructor

        #region Propetries

        public bool IsShown
        {
            get
            {
                return default(bool);
            }
            set
            {
            }
        }

        public UIElement OverlayOn
        {
            get
            {
                return default(UIElement);
            }
            set
            {
            }
        }

        #endregion //Propetries

        #region Property Changed Callbacks

        /// <summary>
        /// Static, to match WPF's PropertyChangedCallback signature; the affected control arrives
        /// as d and must be treated as a ModalDialogBase to reach instance members such as show and
        /// hide.
        /// </summary>
        private static void isShownChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion //Property Changed Callbacks

        #region Dependency Properties

        /// <summary>
        /// Static readonly, so it can be assigned only in an initializer or in the static
        /// constructor above.
        /// </summary>
        public static readonly DependencyProperty IsShownProperty;

        public static readonly DependencyProperty OverlayOnProperty;

        #endregion //Dependency Properties

    }
}
