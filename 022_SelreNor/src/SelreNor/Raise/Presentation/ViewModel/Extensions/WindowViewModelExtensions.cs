/*
 * Extension methods that put a modal dialog on a window view model. Each builds a
 * ModalDialogViewModel, stores it in the view model's ModalDialog property and then calls Show on
 * it. ShowMessage offers one OK button wired to ModalDialogCancel. AskConfirmation offers Yes and
 * No: Yes goes through ModalDialogOk with the caller's action, No goes to ModalDialogCancel.
 */
using System;

namespace SelreNor.Raise.Presentation.ViewModel.Extensions
{
	public static class WindowViewModelExtensions
	{
		public static void ShowMessage(this WindowViewModel viewModel,
			string message, string caption = null, bool isErrorDialog = false)
		{
			#region Contracts

			if (viewModel == null)
				throw new ArgumentNullException("viewModel");
			if (!MessageHelper.MessageIsValid(message))
				throw new ArgumentException("message");

			#endregion

			// A null caption falls back to GetDefaultHeader. The dialog is assigned before Show
			// because Show is called through the ModalDialog property.
			viewModel.ModalDialog = new ModalDialogViewModel(
				message,
				caption ?? ModalDialogViewModel.GetDefaultHeader(),
				ModalDialogViewModel.DialogButtons.Ok,
				ModalDialogViewModel.CreateCommands(viewModel.ModalDialogCancel)) { IsErrorDialog = isErrorDialog };
			viewModel.ModalDialog.Show();
		}

		public static void AskConfirmation(this WindowViewModel viewModel,
			string message, string caption = null, Action okAction = null, bool isErrorDialog = false)
		{
			#region Contracts

			if (viewModel == null)
				throw new ArgumentNullException("viewModel");
			if (!MessageHelper.MessageIsValid(message))
				throw new ArgumentException("message");

			#endregion

			viewModel.ModalDialog = new ModalDialogViewModel(
				message,
				caption ?? ModalDialogViewModel.GetDefaultHeader(),
				ModalDialogViewModel.DialogButtons.YesNo,
				ModalDialogViewModel.CreateCommands(
					() => viewModel.ModalDialogOk(okAction),
					viewModel.ModalDialogCancel)) { IsErrorDialog = isErrorDialog };
			viewModel.ModalDialog.Show();
		}
	}
}
