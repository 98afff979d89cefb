/*
 * Base class shared by console readers and writers. It holds the disposed flag that CheckDisposed
 * tests and turns a message template plus arguments into final text. GetMessage returns null for a
 * null or empty template unless AllowEmptyMessage is set. With no arguments it returns the
 * template unchanged, so "{0}" stays literal. Otherwise it runs SetupArguments and formats with
 * the invariant culture.
 */
using System;
using System.Globalization;

namespace Ralsavel.Shell.Console
{
	public abstract class ConsoleWorker
	{
		protected bool isDisposed
		{
			get;
			private set;
		}

		protected void CheckDisposed()
		{
			if (isDisposed)
				throw new ObjectDisposedException(GetType().Name);
		}

		protected virtual void Dispose(bool disposing)
		{
			CheckDisposed();
		}

		protected ConsoleWorker()
		{
		}

		public static void SetupArguments(ConsoleOptions usingOptions, object[] arg)
		{
			// Rewrites arg in place, so the caller's array holds strings afterwards. Integers use
			// ToString, float and double use the round-trip "R" format, and decimal uses the
			// invariant culture.
			if (usingOptions.HasFlag(ConsoleOptions.ConvertNumberToString))
				for (var i = 0; i < arg.Length; i++)
				{
					var item = arg[i];

					if (item is byte || item is sbyte || item is short || item is ushort || item is int || item is uint || item is long || item is ulong)
						arg[i] = item.ToString();
					else if (item is float || item is double)
						arg[i] = ((IFormattable)item).ToString("R", CultureInfo.InvariantCulture);
					else if (item is decimal)
						arg[i] = ((decimal)item).ToString(CultureInfo.InvariantCulture);
				}
		}

		public static string GetMessage(ConsoleOptions options, string message, params object[] arg)
		{
			var hasMessage = !string.IsNullOrEmpty(message);

			if (!hasMessage)
				return (options.HasFlag(ConsoleOptions.AllowEmptyMessage) ? string.Empty : null);

			if (arg.Length == 0)
				return (message);

			SetupArguments(options, arg);

			return (string.Format(CultureInfo.InvariantCulture, message, arg));
		}
	}
}
