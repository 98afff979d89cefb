/*
 * Prompts at the console for a typed variable value, collecting a configured number of versions,
 * each a parsed value paired with a confidence factor, and reports bad entries through a separate
 * error writer. The constructor records whether the reader owns that writer, and Dispose releases
 * it in that case before deferring to the base reader.
 */
using System;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell.Console
{
	public abstract class ConsoleValueReader : ConsoleReader, IDisposable
	{
		public ConsoleWriter ErrorWriter { get; private set; }
		public bool ErrorWriterNeedsDisposing { get; private set; }

		public bool IsDisposed { get { return isDisposed; } }

		#region Constructor

		protected ConsoleValueReader(ConsoleWriter errorWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll)
			: base()
		{
			if (object.ReferenceEquals(errorWriter, null))
				throw new ArgumentNullException("errorWriter");

			ErrorWriter = errorWriter;

			// Only this flag bit decides whether Dispose releases the writer; without it the
			// writer stays the caller's to dispose.
			ErrorWriterNeedsDisposing = ((disposeFlags & ConsoleDisposeFlags.DisposeErrorWriter) != 0);
		}
		#endregion Constructor

		#region Methods

		#region IDisposable
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (ErrorWriterNeedsDisposing && ErrorWriter is IDisposable)
					(ErrorWriter as IDisposable).Dispose();
				// Cleared whether or not it was owned, so the reader keeps no reference after
				// disposal.
				ErrorWriter = null;
			}

			base.Dispose(disposing);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion IDisposable

		protected sealed override VariableValue readValue(ConsoleOptions options, VariableType variableType, string message, params object[] arg)
		{
			CheckDisposed();

			VariableVersionCollection res = new VariableVersionCollection((VariableValue)null, null);

			int versions_count = 0;
			string inputMessage = options.GetInputMessage(ConsoleWorker.GetMessage(options, message, arg));
			string conf_inputMessage = options.GetInputMessage(options.Get<string>("InputConfidenceMessage"));

			// Rejected entries continue without counting. With a count of 3 and one unparsable
			// input, four value prompts are answered; with a count of zero or less the loop body
			// never runs.
			while (versions_count < options.Get<int>("InputVersionsCount"))
			{
				string inp = Read(inputMessage);
				object value = variableType.Parse(inp);
				if (object.ReferenceEquals(value, null))
				{
					ErrorWriter.Write(options.Get<string>("InvalidValueMessage"), true);
					continue;
				}
				ConfidenceFactor conf_factor;
				if (options.Get<bool>("InputConfidenceFactor"))
				{
					string conf_inp = Read(conf_inputMessage);
					// A bad confidence entry also discards the value just parsed, so the next pass
					// asks for both again.
					if (!ConfidenceFactor.TryParse(conf_inp, out conf_factor))
					{
						ErrorWriter.Write(options.Get<string>("InvalidConfidenceMessage"), true);
						continue;
					}
				}
				else
					conf_factor = ConfidenceFactorGlobalContext.FullPrecisionFactor;

				res.Add(value, conf_factor);
				versions_count++;
			}

			return new VariableValue(variableType, res);
		}
		#endregion Methods
	}
}
