/*
 * A base window that binds itself to a WindowViewModel and offers one static entry point for
 * showing windows, either for real or as an emulation. SetupContent wires the view model's close
 * request and dialog-result change to the window and copies its display name into the title. Show
 * applies placement options only in real modes and runs an optional prolog. It then shows the
 * window, shows it modally, or for emulated modes just fixes the outcome and closes the window.
 * The window and its outcome come back together as a Result.
 */
using System;
using System.Windows;
using Raise.Presentation.ViewModel;

namespace Raise.Presentation.Controls
{
	public abstract class ModelWindowBase
		: Window
	{
		/// <summary>
		/// An immutable pair holding the window that was handled and whether the outcome counts as
		/// success.
		/// </summary>
		public class Result
		{
			private readonly ModelWindowBase window;
			private readonly bool success;

			public ModelWindowBase Window
			{
				get { return this.window; }
			}

			public bool Success
			{
				get { return this.success; }
			}

			public Result(ModelWindowBase window, bool success)
			{
				this.window = window;
				this.success = success;
			}
		}

		private WindowViewModel contentViewModel;

		public ModelWindowBase()
		{
		}

		private void windowCloseHandler(object sender, EventArgs e)
		{
			Close();
		}

		protected void SetupContent(WindowViewModel content)
		{
			if (content == null)
				throw new ArgumentNullException("content");

			contentViewModel = content;

			// Detaching on close stops the view model from keeping a handler that points at a
			// closed window.
			Closed += (s, e) => { contentViewModel.RequestClose -= windowCloseHandler; };
			content.RequestClose += windowCloseHandler;
			// Forwards the view model's result to WPF, which accepts a DialogResult only while the
			// window is shown as a dialog.
			content.DialogResultChanged += (s, e) => { DialogResult = ((WindowViewModel)s).DialogResult; };
			Title = content.DisplayName;
		}





		public static Result Show(
			ModelWindowBase window,
			ModelWindowShowMode showMode = ModelWindowShowMode.Normal,
			Window owner = null, double width = 0, double height = 0,
			WindowStartupLocation startupLocation = WindowStartupLocation.CenterOwner,
			bool showInTaskbar = true,
			Action<Window> prologAction = null)
		{
			if (window == null)
				throw new ArgumentNullException("window");

			//
			// Если это эмуляция...
			//

			bool isEmulation = IsEmulation(showMode);
			if (!isEmulation)
			{
				window.Owner = owner;
				window.WindowStartupLocation = startupLocation;
				window.ShowInTaskbar = showInTaskbar;
				// A width or height of zero or less keeps the window's own size.
				if (width > 0)
					window.Width = width;
				if (height > 0)
					window.Height = height;
			}

			if (prologAction != null)
				prologAction.Invoke(window);

			bool success;
			switch (showMode)
			{
				case ModelWindowShowMode.Normal:
					window.Show();
					success = true;
					break;
				case ModelWindowShowMode.Dialog:
					// ShowDialog returns a nullable bool, so null and false both count as failure.
					success = window.ShowDialog() == true;
					break;
				case ModelWindowShowMode.EmulateOk:
					success = true;
					break;
				case ModelWindowShowMode.EmulateCancel:
					success = false;
					break;
				default:
					success = false;
					break;
			}

			// Emulated windows are never displayed, but they are still closed before the result is
			// returned.
			if (isEmulation)
				window.Close();

			return new Result(window, success);
		}

		public static ModelWindowBase CreateEmulationWindow()
		{
			return new EmulationWindow();
		}

		/// <summary>
		/// An unknown enum value counts as not emulated. Show then applies placement to it, reports
		/// failure and neither displays nor closes it.
		/// </summary>
		public static bool IsEmulation(ModelWindowShowMode showMode)
		{
			switch (showMode)
			{
				case ModelWindowShowMode.Normal:
				case ModelWindowShowMode.Dialog:
					return false;
				case ModelWindowShowMode.EmulateOk:
				case ModelWindowShowMode.EmulateCancel:
					return true;
				default:
					return false;
			}
		}
	}
}
