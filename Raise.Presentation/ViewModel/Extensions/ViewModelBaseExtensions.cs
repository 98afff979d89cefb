using System;
using System.Windows;

namespace Raise.Presentation.ViewModel.Extensions
{
    /// <summary>
    /// Provides extension methods to <see cref="ViewModelBase"/> class.
    /// </summary>
    /// <remarks>
    /// This static class includes extension methods to control UI messages from <see cref="ViewModelBase"/> class.
    /// </remarks>
    public static class ViewModelBaseExtensions
        {
        /// <summary>
        /// Shows the message, or calls a view-model owner.
        /// </summary>
        /// <param name="viewModel">The invoking view-model.</param>
        /// <param name="message">The message.</param>
        /// <param name="caption">The caption.</param>
        /// <param name="isErrorDialog">if set to <c>true</c>, the message is considered an error message.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="viewModel"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="message"/> is <c>null</c>, empty or whitespace.
        /// </exception>
        public static void ShowMessage(this ViewModelBase viewModel, string message, string caption = null, bool isErrorDialog = false)
            {
            if (viewModel == null)
                {
                throw new ArgumentNullException("viewModel");
                }
            // The message is validated before any dispatch, so every branch receives a usable
            // text.
            if (!MessageHelper.MessageIsValid(message))
                {
                throw new ArgumentException("message");
                }

            // A window view model handles the message itself; other view models go to their owning
            // window, and only without one is a plain message box shown.
            if (viewModel is WindowViewModel)
                {
                ((WindowViewModel)viewModel).ShowMessage(message, caption, isErrorDialog);
                }

            else if (viewModel.Window != null)
                {
                viewModel.Window.ShowMessage(message, caption, isErrorDialog);
                }

            else
                {
                // Without an owner the error flag only selects the icon: error or information.
                MessageHelper.ShowMessage(message, caption, isErrorDialog ? MessageBoxImage.Error : MessageBoxImage.Information);
                }
            }

        /// <summary>
        /// Asks the confirmation, or calls a view-model owner.
        /// </summary>
        /// <param name="viewModel">The invoking view-model.</param>
        /// <param name="message">The question message.</param>
        /// <param name="caption">The caption of the confirmation window.</param>
        /// <param name="okAction">The action on question result is affirmative.</param>
        /// <param name="isErrorDialog">if set to <c>true</c>, the question is for a dangerous action.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="viewModel"/> is <c>null</c>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="message"/> is <c>null</c>, empty or whitespace.
        /// </exception>
        public static void AskConfirmation(this ViewModelBase viewModel, string message, string caption = null, Action okAction = null, bool isErrorDialog = false)
            {
            if (viewModel == null)
                {
                throw new ArgumentNullException("viewModel");
                }
            if (!MessageHelper.MessageIsValid(message))
                {
                throw new ArgumentException("message");
                }

            // Dispatch order matches ShowMessage: the view model itself, then its window, then a
            // standalone box.
            if (viewModel is WindowViewModel)
                {
                ((WindowViewModel)viewModel).AskConfirmation(message, caption, okAction, isErrorDialog);
                }

            else if (viewModel.Window != null)
                {
                viewModel.Window.AskConfirmation(message, caption, okAction, isErrorDialog);
                }

            else if (MessageHelper.AskConfirmation(message, caption, isErrorDialog ? MessageBoxImage.Error : MessageBoxImage.Question))
                {
                // The action is optional; a positive answer with no action does nothing further.
                if (okAction != null)
                    {
                    okAction();
                    }
                }
            }
        }
}
