using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace Raise.Presentation.Controls
{
    /// <summary>
    /// Represents a modal dialog centered in the parent visual element.
    /// </summary>
    /// <remarks>
    /// The element must be a <see cref="UserControl"/> and stretch the dialog to the parent element by setting
    /// <see cref="Double.NaN"/> the <see cref="Width"/> and the <see cref="Height"/> properties.
    /// </remarks>
    public class ModalDialogBase : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// Identifies the <see cref="IsShown"/> dependency property.
        /// </summary>
        [SuppressMessage(CheckId.Performance, CheckId.MarkFieldsAsReadonly)]
        public static readonly DependencyProperty IsShownProperty =
           DependencyProperty.Register("IsShown", typeof(Boolean), typeof(ModalDialogBase),
               new UIPropertyMetadata(false, isShownChangedCallback));

        /// <summary>
        /// Identifies the <see cref="OverlayOn"/> dependency property.
        /// </summary>
        [SuppressMessage(CheckId.Performance, CheckId.MarkFieldsAsReadonly)]
        public static readonly DependencyProperty OverlayOnProperty =
            DependencyProperty.Register("OverlayOn", typeof(UIElement), typeof(ModalDialogBase), 
                new UIPropertyMetadata(null));

        #endregion

        /// <summary>
        /// Indicates whether the parent element was initially enabled.
        /// </summary>
        private Boolean parentWasEnabled = true;

        /// <summary>
        /// Indocates whether the dialog invisibility shoudl be managed manually.
        /// </summary>
        private Boolean manualDialogInvisibility = false;

        /// <summary>
        /// Gets or sets a value indicating whether the dialog is seen.
        /// </summary>
        /// <value>
        ///   <value>true</value> if the dialog is seen; otherwise, <value>false</value>.
        /// </value>
        public Boolean IsShown
        {
            get { return (Boolean) GetValue(IsShownProperty); }
            set { SetValue(IsShownProperty, value); }
        }

        /// <summary>
        /// Executes when the <see cref="IsShown"/> property is changed.
        /// </summary>
        /// <param name="d">The dependency object.</param>
        /// <param name="e">The arguments that describe the property value has changed.</param>
        private static void isShownChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The callback is registered only for ModalDialogBase, so the cast holds.
            ModalDialogBase dialog = (ModalDialogBase) d;
            // WPF raises this only when the value actually changes, so setting true twice calls
            // show once and parentWasEnabled is not overwritten with false.
            if ((Boolean) e.NewValue)
                dialog.show();
            else
                dialog.hide();
        }

        /// <summary>
        /// Gets or sets the parent element on which the dialog is overlaying.
        /// </summary>
        /// <value>
        /// The parent element on which the dialog is overlaying.
        /// </value>
        [SuppressMessage(CheckId.Design, CheckId.AvoidTypeTestsNormally)]
        public UIElement OverlayOn
        {
            get { return (UIElement) GetValue(OverlayOnProperty); }
            set { SetValue(OverlayOnProperty, value); }
        }

        /// <summary>
        /// Makes sure that the properties are properly defined.
        /// </summary>
        /// <exception cref="InvalidOperationException">Required properties are not bound to the model.</exception>
        [SuppressMessage(CheckId.Style, CheckId.UseBraces)]
        private void checkOverlayOnProperty()
        {
            // Both show and hide call this before touching OverlayOn, so an unset overlay fails
            // here rather than with a NullReferenceException.
            if (OverlayOn == null)
                throw new InvalidOperationException("Required properties are not bound to the model.");
        }

        /// <summary>
        /// Executed when the dialog is shown.
        /// </summary>
        private void show()
        {
            // Make sure that data is updated.
            var binding = GetBindingExpression(OverlayOnProperty);
            // This pulls the bound source value into OverlayOn now, so the element disabled below
            // is the currently bound one.
            if (binding != null) binding.UpdateTarget();

            // Disable parent element.
            checkOverlayOnProperty();
            // The prior state is saved so that hide restores it instead of forcing true; a parent
            // that was already disabled stays disabled. OverlayOn must be the same element at
            // hide, because the saved state goes to whatever it holds then.
            parentWasEnabled = OverlayOn.IsEnabled;
            // A disabled element also disables its children, which blocks input to the whole
            // screen under the dialog.
            OverlayOn.IsEnabled = false;

            // Display the dialog.
            Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Executed when the dialog is hidden.
        /// </summary>
        private void hide()
        {
            // Hide the dialog.
            checkOverlayOnProperty();
            // With manual invisibility the derived class hides the dialog itself, but the parent
            // is still re-enabled below.
            if (!manualDialogInvisibility)
                Visibility = Visibility.Hidden;

            // Enable the parent element.
            OverlayOn.IsEnabled = parentWasEnabled;
        }

        /// <summary>
        /// Initializes the dialog.
        /// </summary>
        /// <param name="manualDialogInvisibility">if set to <c>true</c> modifies the dialog invisibility manually.</param>
        protected void InitializeDialog(Boolean manualDialogInvisibility = false)
        {
            this.manualDialogInvisibility = manualDialogInvisibility;
            // The dialog starts Hidden to match IsShown's default of false. Without this call it
            // would start visible while IsShown is false. Hidden, not Collapsed, keeps its layout
            // space.
            Visibility = Visibility.Hidden;
        }
    }
}
