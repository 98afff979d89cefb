using System;
using System.IO;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Represents a console reader that reads a string as a variable value.
    /// </summary>
    public abstract class ConsoleValueReader : ConsoleReader, IDisposable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Gets a console writer that writes occurs when input characters are not valid.
        /// </summary>
        public ConsoleWriter ErrorWriter { get; private set; }

        /// <summary>
        /// Gets a value indicating whether error writer needs disposing.
        /// </summary>
        public bool ErrorWriterNeedsDisposing { get; private set; }

        /// <summary>
        /// <see cref="P:Ralsavel.ObjectModel.IDisposableObjectExtended.IsDisposed" />.
        /// </summary>
        public bool IsDisposed { get { return this.ErrorWriter == null; } }
        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleValueReader" /> class
        /// using specified error writer.
        /// </summary>
        /// <param name="errorWriter">Error writer.</param>
        /// <param name="disposeFlags">Dispose flags.</param>
        protected ConsoleValueReader(ConsoleWriter errorWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll)
            : base(disposeFlags)
        {
            // The error writer is required, and its null reference also serves as the disposed
            // flag.
            if (errorWriter == null)
                throw new ArgumentNullException("errorWriter");

            this.ErrorWriter = errorWriter;
            this.ErrorWriterNeedsDisposing =
                (disposeFlags & ConsoleDisposeFlags.DisposeErrorWriter) == ConsoleDisposeFlags.DisposeErrorWriter;
        }
        #endregion

        /// <summary>
        /// See <see cref="M:Ralsavel.Shell.Console.ConsoleReader.readValue(Ralsavel.Shell.Console.ConsoleOptions,Ralsavel.Shell.VariableType,System.String,System.Object[])" />.
        /// </summary>
        /// <param name="options">Console options.</param>
        /// <param name="variableType">Variable type.</param>
        /// <param name="message">Message string format.</param>
        /// <param name="arg">Arguments to formatting.</param>
        /// <returns>Read variable value.</returns>
        protected sealed override VariableValue readValue(
            ConsoleOptions options, VariableType variableType, string message, params object[] arg)
        {
            this.OnReading(this, new ConsoleReadingEventArgs(options, variableType, message, arg));

            // The input message option wraps the message first, and the result is then formatted
            // with arg. Braces added by the option therefore take part in the second formatting.
            this.SetMessage(string.Format(options.GetInputMessage(message), arg));
            VariableValue value;
            while (!this.tryReadValue(options, variableType, out value)) ;

            this.OnReadingValueCompleted(this, new ConsoleReadValueEventArgs(value, variableType, message, arg));

            return value;
        }

        /// <summary>
        /// <see cref="M:Ralsavel.ObjectModel.DisposableObjectBase.Dispose(System.Boolean)" />.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to indicate that this call comes from Dispose() method;
        /// otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;

            base.Dispose(disposing);

            if (this.ErrorWriterNeedsDisposing)
                (this.ErrorWriter as IDisposable).Dispose();

            // Clearing ErrorWriter is what marks this object as disposed.
            this.ErrorWriter = null;
        }

        /// <summary>
        /// Releases all resources used by this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }
        #endregion

        #endregion
    }

    /// <summary>
    /// Represents a console text reader, that returns a history version of variable.
    /// </summary>
    public sealed class ConsoleTextReader : ConsoleValueReader
    {
        #region Public

        #region Properties

        /// <summary>
        /// Gets text reader.
        /// </summary>
        public TextReader TextReader { get; private set; }

        /// <summary>
        /// Gets a writer that writes information messages.
        /// </summary>
        public ConsoleWriter MessageWriter { get; private set; }

        /// <summary>
        /// Gets a value indicating whether text reader needs disposing.
        /// </summary>
        public bool TextReaderNeedsDisposing { get; private set; }

        /// <summary>
        /// Gets a value indicating whether message writer needs disposing.
        /// </summary>
        public bool MessageWriterNeedsDisposing { get; private set; }
        #endregion

        #region Methods

        /// <summary>
        /// See <see cref="M:Ralsavel.Shell.Console.ConsoleReader.read(System.String)" />.
        /// </summary>
        /// <param name="message">A message that is written before input of variable.</param>
        /// <returns>Read string.</returns>
        protected override string read(string message)
        {
            // The prompt is written without a newline so that input follows it on the same line.
            this.MessageWriter.Write(message);
            // ReadLine returns null at the end of the stream.
            return this.TextReader.ReadLine();
        }

        /// <summary>
        /// <see cref="M:Ralsavel.ObjectModel.DisposableObjectBase.Dispose(System.Boolean)" />.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to indicate that this call comes from Dispose() method;
        /// otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned resources are released before the base class clears ErrorWriter, because after
            // that IsDisposed becomes true.
            if (this.IsDisposed)
                return;

            if (this.TextReaderNeedsDisposing)
                this.TextReader.Dispose();

            if (this.MessageWriterNeedsDisposing)
                this.MessageWriter.Dispose();

            base.Dispose(disposing);

            // MessageWriter is not cleared, so it still refers to the writer even if that writer
            // has been disposed.
            this.TextReader = null;
        }
        #endregion

        #endregion
    }
}
