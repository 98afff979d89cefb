/*
 * A user control that works as an in-place modal dialog, driven by the IsShown property: setting
 * it to true makes the control visible and disables the element held in OverlayOn, and setting it
 * back to false restores that element's enabled state and collapses the control. The IsShown
 * change callback routes each change to show or hide. Both need OverlayOn to be non-null and throw
 * InvalidOperationException otherwise. Derived classes call InitializeDialog to start collapsed,
 * and they can choose to handle collapsing themselves. The enabled state saved by show is what
 * hide restores, so show and hide are meant to alternate.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SelreNor.Raise.Presentation.Controls
{
    public class ModalDialogBase : UserControl
    {
        /// <summary>
        /// The default is false and WPF raises the change callback only when the value really
        /// changes, so setting false on a fresh control does not call hide.
        /// </summary>
        public static readonly DependencyProperty IsShownProperty = DependencyProperty.Register
        ("IsShown", typeof(bool), typeof(ModalDialogBase),
        new UIPropertyMetadata(false, isShownChangedCallback));

        public static readonly DependencyProperty OverlayOnProperty = DependencyProperty.Register
        ("OverlayOn", typeof(UIElement), typeof(ModalDialogBase), new UIPropertyMetadata(null));

        /// <summary>
        /// When true, hide leaves Visibility as it is, so the derived class decides when to
        /// collapse the dialog.
        /// </summary>
        private bool manualDialogInvisibility = false;
        /// <summary>
        /// Captured in show; it starts as true, so a hide with no earlier show re-enables
        /// OverlayOn.
        /// </summary>
        private bool parentWasEnabled = true;

        public ModalDialogBase()
        { }

        private void checkOverlayOnProperty()
        {
            if (OverlayOn == null)
            {
                throw new InvalidOperationException("Required properties are not bound to the model.");
            }
        }

        private void show()
        {
            // Pulls the current source value into OverlayOn before the null check, so a bound
            // value is read even if the binding has not yet updated its target.
            var be = GetBindingExpression(OverlayOnProperty);
            if (be != null)
            {
                be.UpdateTarget();
            }

            checkOverlayOnProperty();

            // Saved before disabling, so an element that was already disabled stays disabled after
            // hide.
            parentWasEnabled = OverlayOn.IsEnabled;
            OverlayOn.IsEnabled = false;
            Visibility = Visibility.Visible;
        }

        private void hide()
        {
            checkOverlayOnProperty();

            if (!manualDialogInvisibility)
            {
                Visibility = Visibility.Collapsed;
            }
            OverlayOn.IsEnabled = parentWasEnabled;
        }

        protected void InitializeDialog(bool manualDialogInvisibility = false)
        {
            this.manualDialogInvisibility = manualDialogInvisibility;
            Visibility = Visibility.Collapsed;
        }

        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            set { SetValue(IsShownProperty, value); }
        }

        private static void isShownChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // d is the instance whose IsShown changed, and the property is registered with
            // ModalDialogBase as its owner.
            var md = (ModalDialogBase)d;
            var shown = (bool)e.NewValue;

            if (shown)
            {
                md.show();
            }
            else
            {
                md.hide();
            }
        }

        public UIElement OverlayOn
        {
            get { return (UIElement)GetValue(OverlayOnProperty); }
            set { SetValue(OverlayOnProperty, value); }
        }
    }
}
