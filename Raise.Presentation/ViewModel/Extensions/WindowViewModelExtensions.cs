/*
 * Extension methods that show an in-window modal dialog instead of a system message box. Each
 * method checks its arguments, builds a ModalDialogViewModel, stores it in the view model's
 * ModalDialog property and then calls Show on it. ShowMessage offers a single OK button wired to
 * ModalDialogCancel. AskConfirmation offers OK and Cancel and sends OK through ModalDialogOk with
 * the caller's action.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel.Extensions
{
    public static class WindowViewModelExtensions
    {
        [SuppressMessage("Microsoft.Reliability",
            "CA2000:Ликвидировать объекты перед потерей области")]
        public static void ShowMessage(
            this WindowViewModel viewModel,
            string message,
            string caption = default(string),
            bool isErrorDialog = false)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");
            // A null, empty or whitespace message throws ArgumentException.
            if (!MessageHelper.MessageIsValid(message))
                throw new ArgumentException("message");

            // Only a null caption is replaced by the default header; an empty string is kept as
            // given.
            viewModel.ModalDialog = new ModalDialogViewModel(
                message,
                caption ?? ModalDialogViewModel.GetDefaultHeader(),
                 ModalDialogViewModel.DialogButtons.Ok,
                 ModalDialogViewModel.CreateCommands(viewModel.ModalDialogCancel))
            {
                IsErrorDialog = isErrorDialog
            };
            // Show runs after the assignment, so ModalDialog already refers to the dialog being
            // shown.
            viewModel.ModalDialog.Show();
        }

        [SuppressMessage("Microsoft.Reliability",
            "CA2000:Ликвидировать объекты перед потерей области")]
        public static void AskConfirmation(
            this WindowViewModel viewModel,
            string message,
            string caption = default(string),
            Action okAction = default(Action),
            bool isErrorDialog = false)
        {
            if (viewModel == null)
                throw new ArgumentNullException("viewModel");
            if (!MessageHelper.MessageIsValid(message))
                throw new ArgumentException("message");

            viewModel.ModalDialog = new ModalDialogViewModel(
                message,
                caption ?? ModalDialogViewModel.GetDefaultHeader(),
                ModalDialogViewModel.DialogButtons.OkCancel,
                ModalDialogViewModel.CreateCommands(
                    () => viewModel.ModalDialogOk(okAction),
                    viewModel.ModalDialogCancel))
            {
                IsErrorDialog = isErrorDialog
            };
            viewModel.ModalDialog.Show();
        }
    }
}
