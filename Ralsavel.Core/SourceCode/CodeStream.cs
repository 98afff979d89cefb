using System;
using System.IO;
using System.Text;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// Exposes a source string as a reader over its UTF-16 bytes. Dispose releases both the reader
    /// and the stream.
    /// </summary>
    public class CodeStream : ICodeContainer, IDisposable
    {
        // private fields
        private readonly string sourceString;
        private TextReader reader;
        private MemoryStream stream;

        // protected properties
        protected MemoryStream Stream { get { return this.stream; } }

        // protected methods
        protected void CheckDisposed()
        {
            if (this.IsDisposed)
                throw new ObjectDisposedException(GetType().Name);
        }

        // virtual methods
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.Reader.Dispose();
                this.Stream.Dispose();
            }
            this.IsDisposed = true;
        }

        // public properties
        public bool IsDisposed { get; private set; }
        public string SourceString { get { return this.sourceString; } }
        public TextReader Reader { get { return this.reader; } }

        // constructor
        public CodeStream(string sourceString)
        {
            this.sourceString = sourceString;
            // The StreamReader is given the encoding of the bytes, since no BOM is present to
            // detect it from.
            this.stream = new MemoryStream(Encoding.Unicode.GetBytes(sourceString));
            this.reader = new StreamReader(this.Stream, Encoding.Unicode);
        }

        // IDisposable impl
        public void Dispose()
        {
            // Repeat calls do nothing, so disposing twice is harmless.
            if (!this.IsDisposed)
                this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
