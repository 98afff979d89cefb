/*
 * Handles the writing side of the console workers. Write checks disposal and passes text to the
 * abstract write method. The formatted overload builds the text with GetMessage and writes nothing
 * when that gives null. ConsoleFakeWriter discards all output.
 */
using System;

namespace Ralsavel.Shell.Console
{
	public abstract class ConsoleWriter : ConsoleWorker
	{
		protected ConsoleWriter()
			: base()
		{
		}

		public void Write(string message, bool eoln)
		{
			if (message != null)
			{
				CheckDisposed();

				write(message, eoln);
			}
		}

		public void Write(ConsoleOptions options, bool eoln, string message, params object[] arg)
		{
			CheckDisposed();

			var processedMessage = GetMessage(options, message, arg);

			if (processedMessage != null)
				write(processedMessage, eoln);
		}

		protected abstract void write(string message, bool eoln);
	}

	public sealed class ConsoleFakeWriter : ConsoleWriter
	{
		public ConsoleFakeWriter()
			: base()
		{
		}

		protected override void write(string message, bool eoln)
		{
		}
	}
}
