using System;
using System.IO;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Represents a console writer, using string as a message.
    /// </summary>
    public sealed class ConsoleTextWriter : ConsoleWriter, IDisposable
    {
        #region Public

        #region Properties

        /// <summary>
        /// Gets text writer.
        /// </summary>
        public TextWriter TextWriter { get; private set; }

        /// <summary>
        /// Gets a value indicating whether text writer needs disposing.
        /// </summary>
        public bool TextWriterNeedsDisposing { get; private set; }

        /// <summary>
        /// <see cref="P:Ralsavel.ObjectModel.IDisposableObjectExtended.IsDisposed" />.
        /// </summary>
        public bool IsDisposed { get { return this.TextWriter == null; } }
        #endregion

        #region Methods

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ConsoleTextWriter" /> class
        /// using the specified text writer.
        /// </summary>
        /// <param name="textWriter">Text writer.</param>
        /// <param name="disposeFlags">Dispose flags.</param>
        public ConsoleTextWriter(TextWriter textWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll)
            : base(disposeFlags)
        {
            if (textWriter == null)
                throw new ArgumentNullException("textWriter");

            this.TextWriter = textWriter;
            // The writer is disposed only when the DisposeTextWriter bit is set. The default
            // DisposeAll is assumed here to include that bit.
            this.TextWriterNeedsDisposing =
                (disposeFlags & ConsoleDisposeFlags.DisposeTextWriter) == ConsoleDisposeFlags.DisposeTextWriter;
        }
        #endregion

        /// <summary>
        /// See <see cref="M:Ralsavel.Shell.Console.ConsoleWriter.write(System.String,System.Boolean)" />.
        /// </summary>
        /// <param name="message">A message that need to write.</param>
        /// <param name="eoln">The value indicating whether a new line is added.</param>
        protected override void write(string message, bool eoln)
        {
            TextWriter textWriter = this.TextWriter;
            // The message is written as is. When eoln is true a line terminator follows.
            textWriter.Write(message);

            if (eoln)
                textWriter.WriteLine();
        }

        /// <summary>
        /// <see cref="M:Ralsavel.ObjectModel.DisposableObjectBase.Dispose(System.Boolean)" />.
        /// </summary>
        /// <param name="disposing"><see langword="true" /> to indicate that this call comes from Dispose() method;
        /// otherwise, <see langword="false" />.</param>
        protected override void Dispose(bool disposing)
        {
            // IsDisposed is true once TextWriter is null, so repeated Dispose calls return here.
            if (this.IsDisposed)
                return;

            // The base class is disposed first, then the owned text writer.
            base.Dispose(disposing);

            if (this.TextWriterNeedsDisposing)
                this.TextWriter.Dispose();

            // Setting TextWriter to null is what marks this object as disposed. Calling write
            // afterwards throws NullReferenceException.
            this.TextWriter = null;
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
}
