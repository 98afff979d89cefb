/*
 * Handles the reading side of the console workers. The public Read and ReadValue methods check
 * that the worker is not disposed and then hand off to the abstract read and readValue methods.
 * The formatted Read builds its prompt with the inherited GetMessage and skips reading when that
 * yields null. ConsoleFakeReader reads nothing: read returns null and readValue returns a new
 * VariableValue of the requested type.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell.Console
{
	public abstract class ConsoleReader : ConsoleWorker
	{
		protected ConsoleReader()
			: base()
		{
		}

		public string Read(string message)
		{
			// A null message returns null before the disposed check, so this overload does not
			// throw even on a disposed reader.
			if (message == null)
				return (null);

			CheckDisposed();

			return (read(message));
		}

		public VariableValue ReadValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg)
		{
			Contract.Requires<ArgumentNullException>(variableType != null, "variableType != null");

			CheckDisposed();

			return (readValue(options, variableType, message, arg));
		}

		public string Read(ConsoleOptions options, string message, params object[] arg)
		{
			CheckDisposed();

			var processedMessage = GetMessage(options, message, arg);

			return (processedMessage == null ? null : read(processedMessage));
		}

		protected abstract string read(string message);

		protected abstract VariableValue readValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg);
	}

	public sealed class ConsoleFakeReader : ConsoleReader
	{
		public ConsoleFakeReader()
			: base()
		{
		}

		protected override string read(string message)
		{
			return (null);
		}

		protected override VariableValue readValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg)
		{
			return (new VariableValue(variableType));
		}
	}
}
