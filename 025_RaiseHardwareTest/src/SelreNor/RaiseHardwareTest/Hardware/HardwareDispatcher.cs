using SelreNor.Raise.Hardware;
using SelreNor.Raise.Presentation.Localization;
using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.Raise.Presentation.ViewModel.Extensions;
using System;
using System.Threading.Tasks;
using System.Windows;

namespace SelreNor.RaiseHardwareTest.Hardware
{
    /// <summary>
    /// A simple class that helps you easily to run hardware-related tasks.
    /// </summary>
    static class HardwareDispatcher
    {
        /// <summary>
        /// Runs a task and switches its culture to context culture.
        /// </summary>
        /// <param name="action">Action to invoke in context culture.</param>
        /// <param name="viewModel">Reference to a View Model that contains a <see cref="RelayCommand"/> that is associated with this task.</param>
        /// <param name="exceptionReaction">Method to invoke when an exception was thrown.</param>
        public static void InvokeAsync(ViewModelBase viewModel, Action action, Action<ViewModelBase, Exception> exceptionReaction)
        {
            // The dispatcher is captured on the calling thread, which must be the UI thread, so
            // that error handling runs on the UI thread rather than on the worker.
            var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            Task.Factory.StartNew(() =>
            {
                try
                {
                    // The action runs on a thread-pool task under the localization context, and
                    // the caller does not wait for it to finish.
                    LocalizationManager.InvokeInLocalizationContext(action);
                }
                catch (OutOfMemoryException)
                {
                    // Out-of-memory escapes into the task as an unobserved fault and is not routed
                    // to the error handler.
                    throw;
                }
                catch (Exception ex)
                {
                    if (exceptionReaction != null)
                        dispatcher.Invoke(exceptionReaction, viewModel, ex);
                    // With a null handler, every exception except out-of-memory is silently
                    // swallowed.
                    return;
                }
            });
        }

        /// <summary>
        /// Runs a task and switches its culture to context culture.
        /// </summary>
        /// <param name="action">Action to invoke in context culture.</param>
        /// <param name="viewModel">Reference to a View Model that contains a <see cref="RelayCommand"/> that is associated with this task.</param>
        public static void InvokeAsync(ViewModelBase viewModel, Action action)
        {
            // The default reaction shows the exception to the operator through the view model.
            HardwareDispatcher.InvokeAsync(viewModel, action, ShowException);
        }

        /// <summary>
        /// Converts the specified exception to the corresponding message that should be shown to user.
        /// </summary>
        /// <param name="ex">Exception to process.</param>
        /// <param name="caption">Output message caption.</param>
        /// <returns>Message that should be shown to user.</returns>
        public static string GetExceptionMessage(Exception ex, out string caption)
        {
            RobotHardwareException robotException = ex as RobotHardwareException;
            // Hardware exceptions get the hardware caption; all other exceptions get the normal
            // caption.
            caption = robotException != null
                          ? Properties.Resources.Error_Hardware_Caption
                          : Properties.Resources.Error_Normal_Caption;
            string s;
            // Only hardware exceptions append the inner message, on a new line. For example, "Move
            // failed" with inner "Timeout" gives "Move failed", a line break, then "Timeout".
            if (robotException != null && robotException.InnerException != null)
                s = ex.Message + Environment.NewLine + robotException.InnerException.Message;
            else
                s = ex.Message;
            return s.Trim();
        }

        /// <summary>
        /// Shows an error message that depends on current exception.
        /// </summary>
        public static void ShowException(ViewModelBase viewModel, Exception ex)
        {
            string caption;
            var message = GetExceptionMessage(ex, out caption);
            // The true flag is passed to the view model's ShowMessage together with the message
            // and caption.
            viewModel.ShowMessage(message, caption, true);
        }
    }
}
