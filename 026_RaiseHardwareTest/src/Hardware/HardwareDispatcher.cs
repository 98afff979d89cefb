using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.ViewModel;

namespace RaiseHardwareTest.Hardware {
	/// <summary>
	/// Helper class for dispatching methods of robot hardware.
	/// </summary>
	internal static class HardwareDispatcher {
		/// <summary>
		/// Invokes the specified action.
		/// </summary>
		/// <param name="viewModel">View model, which exception reaction must use for its interaction.</param>
		/// <param name="action">The action, which will be invoked.</param> 
		/// <param name="exceptionReaction">The action that will be invoked on UI thread in case when exception is thrown from <paramref name="action"/>.</param>
		public static void InvokeAsync(ViewModelBase viewModel, Action action, Action<ViewModelBase, Exception> exceptionReaction) {
			// The view model is required because errors are reported through it on the UI thread.
			Contract.Requires(viewModel != null);
		}

		/// <summary>
		/// Overload without a custom handler for exceptions thrown by the action.
		/// </summary>
		public static void InvokeAsync(ViewModelBase viewModel, Action action) {
			Contract.Requires(viewModel != null);
		}

		/// <summary>
		/// Gets error message corresponding to the specified exception.
		/// </summary>
		/// <param name="ex">The exception that need to be handled.</param>
		/// <param name="caption">The message caption.</param>
		/// <returns>The exception message.</returns>
		public static string GetExceptionMessage(Exception ex, out string caption) {
			// The caption is returned through the out parameter, next to the message.
			Contract.Requires(ex != null);
			caption = default(string);
			return default(string);
		}

		/// <summary>
		/// Shows error message corresponding to the specified exception.
		/// </summary>
		/// <param name="viewModel">View model for which exception will be shown.</param>
		/// <param name="ex">The exception that need to be handled.</param>
		public static void ShowException(ViewModelBase viewModel, Exception ex) {
			// Reports the exception to the user through the given view model.
			Contract.Requires(viewModel != null);
		}
	}
}
