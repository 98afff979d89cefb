/*
 * Extensions that let any view model show a message or ask for confirmation, with an optional
 * caption, an optional action to run on OK, and a flag marking an error dialog.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows;
using Raise.Presentation.Properties;

namespace Raise.Presentation.ViewModel.Extensions
{
    public static class ViewModelBaseExtensions
    {
        public static void ShowMessage(
            this ViewModelBase viewModel, string message, string caption = null, bool isErrorDialog = false)
        {
            // A null view model throws ArgumentNullException, and a message that fails
            // MessageHelper.MessageIsValid throws ArgumentException.
            Contract.Requires<ArgumentNullException>(viewModel != null);
            Contract.Requires<ArgumentException>(MessageHelper.MessageIsValid(message));
        }

        public static void AskConfirmation(this ViewModelBase viewModel, string message, string caption = null,
            Action okAction = null, bool isErrorDialog = false)
        {
            Contract.Requires<ArgumentNullException>(viewModel != null);

            Contract.Requires<ArgumentException>(MessageHelper.MessageIsValid(message));
        }
    }
}
