/*
 * Runs hardware actions off the UI thread and routes their failures back to it. InvokeAsync
 * records the calling thread's Dispatcher and starts the action as a task inside the localization
 * context. Any exception except OutOfMemoryException is handed to the reaction on that dispatcher.
 * The short overload uses ShowException as the reaction. That shows the full exception text with a
 * caption that depends on whether it is a RobotHardwareException.
 */
using System;
using System.Diagnostics.Contracts;
using System.Windows.Threading;
using Raise.Hardware;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Extensions;
using RaiseHardwareTest.Properties;

namespace RaiseHardwareTest.Hardware
{
	internal static class HardwareDispatcher
	{
		#region Public Members
		public static void InvokeAsync(ViewModelBase viewModel, Action action,
			                           Action<ViewModelBase, Exception> exceptionReaction)
		{
			Contract.Requires(viewModel != null);

			// Must be read here, on the caller's thread, and not inside the task: there it would
			// give a dispatcher for a pool thread.
			Dispatcher dispatcher = Dispatcher.CurrentDispatcher;

			System.Threading.Tasks.Task.Factory.StartNew(() =>
			{
				try
				{
					LocalizationManager.InvokeInLocalizationContext(action);
				}
				catch (OutOfMemoryException)
				{
					// Out of memory is not routed to the reaction; it escapes into the task
					// instead.
					throw;
				}
				catch (Exception ex)
				{
					// With no reaction, other exceptions are dropped. Invoke blocks the worker
					// until the reaction has run on the dispatcher thread.
					if (exceptionReaction != null)
						dispatcher.Invoke(exceptionReaction, viewModel, ex);
				}
			});
		} // HardwareDispatcher.InvokeAsync(viewModel, action, exceptionReaction)

		public static void InvokeAsync(ViewModelBase viewModel, Action action)
		{
			Contract.Requires(viewModel != null);

			InvokeAsync(viewModel, action, ShowException);
		} // HardwareDispatcher.InvokeAsync(viewModel, action)

		public static string GetExceptionMessage(Exception ex, out string caption)
		{
			Contract.Requires(ex != null);

			RobotHardwareException rhex = ex as RobotHardwareException;
			caption = (rhex != null) ? Resources.Error_Hardware_Caption : Resources.Error_Normal_Caption;

			// The message is the full ToString text, including the type, stack trace and inner
			// exceptions, not just ex.Message.
			string result = ex.ToString().Trim();

			return result;
		} // HardwareDispatcher.GetExceptionMessage(ex, out caption)

		public static void ShowException(ViewModelBase viewModel, Exception ex)
		{
			Contract.Requires(viewModel != null);

			string caption;
			string message = GetExceptionMessage(ex, out caption);

			viewModel.ShowMessage(message, caption, true);
		} // HardwareDispatcher.ShowException(viewModel, ex)
		#endregion HardwareDispatcher
	}
}
