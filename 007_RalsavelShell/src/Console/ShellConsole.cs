/*
 * Formats text and VariableValue results and writes them to a message writer or an error writer,
 * and keeps a reader for input. Every public print, error and value method funnels into the
 * private print and printValue helpers. These resolve the per-call ConsoleOptions against the
 * console's own Options through ConsoleOptions.Use. Print records the last options used on the
 * message writer in defaultOptions, and Input and Reset read and clear that state. The dispose
 * flags chosen at construction decide which workers Dispose touches, and a Disposed bit makes
 * later Dispose calls no-ops.
 */
using System;
using System.IO;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell.Console
{
    public sealed class ShellConsole : ConsoleWorker, IConsole, IConsoleMethods, IResettable, IDisposable, ICloneable
    {
        #region fields

        /// <summary>
        /// Last options argument passed to print for the message writer, and null after any call
        /// without options. getUsingOptions compares against it to decide whether Input resets
        /// afterward.
        /// </summary>
        private ConsoleOptions defaultOptions;
        /// <summary>
        /// Only the Disposed bit is ever set here, by Dispose(bool). The per-worker dispose choices
        /// live in the three NeedsDisposing properties instead.
        /// </summary>
        private ConsoleDisposeFlags disposeFlags;

        #endregion fields

        #region events

        #endregion events

        #region private methods

        /// <summary>
        /// Shared by both constructors. A null options falls back to a new ConsoleOptions. Each
        /// NeedsDisposing flag is the matching bit of disposeFlags; for example,
        /// DisposeMessageReader alone lets Dispose act only on the reader.
        /// </summary>
        private void construct(ConsoleReader messageReader, ConsoleWriter messageWriter, ConsoleWriter errorWriter, ConsoleDisposeFlags disposeFlags, ConsoleOptions options)
        {
            this.Options = options ?? new ConsoleOptions();
            this.MessageReader = messageReader;
            this.MessageWriter = messageWriter;
            this.ErrorWriter = errorWriter;
            this.MessageReaderNeedsDisposing = 0 != (ConsoleDisposeFlags.DisposeMessageReader & disposeFlags);
            this.MessageWriterNeedsDisposing = 0 != (ConsoleDisposeFlags.DisposeMessageWriter & disposeFlags);
            this.ErrorWriterNeedsDisposing = 0 != (ConsoleDisposeFlags.DisposeErrorWriter & disposeFlags);
        }

        /// <summary>
        /// Builds one string from LinePrefix, the message with its arguments run through
        /// AddPrefixesInMessage, LinePostfix and, when eoln is true, MessageEoln. All of these come
        /// from the resolved options, and the string goes to the writer in a single Print call. For
        /// the message writer the unresolved argument is stored in defaultOptions, so a null
        /// options leaves it null.
        /// </summary>
        private void print(ConsoleWriter writer, ConsoleOptions options, bool eoln, string message, params object[] arg)
        {
            var r = ConsoleOptions.Use(options, this.Options);
            writer.Print(r.LinePrefix + ConsoleOptions.AddPrefixesInMessage(r, message, arg) + r.LinePostfix + (eoln ? r.MessageEoln : ""), "");
            if (writer == this.MessageWriter)
                this.defaultOptions = options;
        }

        /// <summary>
        /// Converts the object with Value.ObjectToString and prints it as a message with no format
        /// arguments.
        /// </summary>
        private void print(ConsoleWriter writer, ConsoleOptions options, bool eoln, object arg)
        {
            this.print(writer, options, eoln, Value.ObjectToString(arg));
        }

        /// <summary>
        /// The message is printed without a line end so the value follows on the same line; only
        /// the value part honours eoln.
        /// </summary>
        private void printValue(ConsoleWriter writer, ConsoleOptions options, bool eoln, string message, VariableValue value, params object[] arg)
        {
            print(writer, options, false, message, arg);
            printValue(writer, options, eoln, value);
        }

        /// <summary>
        /// Sorts the versions by confidence factor in the order the options choose. It then prints
        /// at most VersionsCountLimit of them, separated by VersionsDelimiter. Every piece is a
        /// separate print call, so LinePrefix and LinePostfix wrap each piece. For the message
        /// writer those calls store the resolved options in defaultOptions.
        /// </summary>
        private void printValue(ConsoleWriter writer, ConsoleOptions options, bool eoln, VariableValue value)
        {
            options = ConsoleOptions.Use(options, this.Options);
            value.SortVersions(options.GetOrderBy<VariableVersion, ConfidenceFactor>((version) => { return version.ConfidenceFactor; }));
            var countWithoutPostfix = value.Versions.Count();
            // Example: five versions with a limit of three print three, and the check after the
            // loop adds VersionsPostfix. Two versions with the same limit both print, with no
            // postfix.
            var countWithPostfix = options.VersionsCountLimit < countWithoutPostfix ? options.VersionsCountLimit : countWithoutPostfix;
            for (var i = 0; i < countWithPostfix; i++)
            {
                if (i > 0)
                    print(writer, options, false, options.VersionsDelimiter);
                var confidenceFactor = value.Versions.Skip(i).FirstOrDefault().ConfidenceFactor.ToString();
                if (options.PercentSymbol != "")
                {
                    var cfNumber = double.Parse(confidenceFactor);
                    // Scales to hundredths and rounds up after subtracting the tolerance. A factor
                    // string of 0.8734 with tolerance 0.5 gives ceil(87.34 - 0.5) = 87, printed as
                    // 0.87.
                    cfNumber = Math.Ceiling(cfNumber * 100 - options.PercentToleranceForDecimalPart) / 100;
                    confidenceFactor = cfNumber.ToString();
                }
                print(writer, options, false, value.Versions.Skip(i).FirstOrDefault().Value + options.ConfidenceFactorSymbol + confidenceFactor + options.PercentSymbol);
            }
            if (countWithoutPostfix > countWithPostfix)
                print(writer, options, false, options.VersionsPostfix);
            // The line end is a separate empty print, so it comes after all versions and the
            // postfix.
            if (eoln)
                print(writer, options, eoln, "");
        }

        #endregion private methods

        #region public properties

        public ConsoleOptions Options { get; private set; }

        #region IConsole //

        public ConsoleReader MessageReader { get; private set; }

        public ConsoleWriter MessageWriter { get; private set; }

        public ConsoleWriter ErrorWriter { get; private set; }

        public bool MessageReaderNeedsDisposing { get; private set; }

        public bool MessageWriterNeedsDisposing { get; private set; }

        public bool ErrorWriterNeedsDisposing { get; private set; }

        #endregion //

        public bool IsDisposed { get { return 0 != (ConsoleDisposeFlags.Disposed & this.disposeFlags); } }

        #endregion public properties

        #region constructors

        public ShellConsole(ConsoleReader messageReader, ConsoleWriter messageWriter, ConsoleWriter errorWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll, ConsoleOptions options = null)
        {
            this.construct(messageReader, messageWriter, errorWriter, disposeFlags, options);
        }

        /// <summary>
        /// Wraps each non-null reader or writer in a ConsoleReader or ConsoleWriter; a null
        /// argument stays null.
        /// </summary>
        public ShellConsole(TextReader messageReader, TextWriter messageWriter, TextWriter errorWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll, ConsoleOptions options = null)
        {
            this.construct(messageReader == null ? null : new ConsoleReader(messageReader), messageWriter == null ? null : new ConsoleWriter(messageWriter), errorWriter == null ? null : new ConsoleWriter(errorWriter), disposeFlags, options);
        }

        #endregion constructors

        #region public methods

        /// <summary>
        /// Starts from a console whose three workers are null. It then fills in clones of this
        /// console's workers, the options passed through ConsoleOptions.Use, and the same
        /// NeedsDisposing choices. defaultOptions and the Disposed bit are not copied, so the clone
        /// starts as not disposed.
        /// </summary>
        public ShellConsole Clone()
        {
            var result = new ShellConsole((ConsoleReader)null, null, null);
            result.MessageReader = GetClonedWorker(this.MessageReader);
            result.MessageWriter = GetClonedWorker(this.MessageWriter);
            result.ErrorWriter = GetClonedWorker(this.ErrorWriter);
            result.Options = ConsoleOptions.Use(this.Options);
            result.MessageReaderNeedsDisposing = this.MessageReaderNeedsDisposing;
            result.MessageWriterNeedsDisposing = this.MessageWriterNeedsDisposing;
            result.ErrorWriterNeedsDisposing = this.ErrorWriterNeedsDisposing;
            return result;
        }

        /// <summary>
        /// The options overloads choose the writer and the line end. Print and PrintValue write to
        /// the message writer without one, the Line variants add one, and Error and ErrorValue
        /// write to the error writer without one.
        /// </summary>
        public void Print(ConsoleOptions options, string message = null, params object[] arg)
        {
            this.print(this.MessageWriter, options, false, message, arg);
        }

        public void PrintLine(ConsoleOptions options, string message = null, params object[] arg)
        {
            this.print(this.MessageWriter, options, true, message, arg);
        }

        public void Error(ConsoleOptions options, string message = null, params object[] arg)
        {
            this.print(this.ErrorWriter, options, false, message, arg);
        }

        public void PrintValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.printValue(this.MessageWriter, options, false, message, value, arg);
        }

        public void PrintValueLine(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.printValue(this.MessageWriter, options, true, message, value, arg);
        }

        public void ErrorValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.printValue(this.ErrorWriter, options, false, message, value, arg);
        }

        public void Print(ConsoleOptions options, object arg)
        {
            this.print(this.MessageWriter, options, false, arg);
        }

        public void PrintLine(ConsoleOptions options, object arg)
        {
            this.print(this.MessageWriter, options, true, arg);
        }

        public void Error(ConsoleOptions options, object arg)
        {
            this.print(this.ErrorWriter, options, false, arg);
        }

        public void PrintValue(ConsoleOptions options, VariableValue value)
        {
            this.printValue(this.MessageWriter, options, false, value);
        }

        public void PrintValueLine(ConsoleOptions options, VariableValue value)
        {
            this.printValue(this.MessageWriter, options, true, value);
        }

        public void ErrorValue(ConsoleOptions options, VariableValue value)
        {
            this.printValue(this.ErrorWriter, options, false, value);
        }

        /// <summary>
        /// Returns null when options compare equal to those last recorded for the message writer.
        /// Otherwise it returns options resolved against this.Options.
        /// </summary>
        private ConsoleOptions getUsingOptions(ConsoleOptions options)
        {
            return 0 == ConsoleOptions.CompareTo(options, this.defaultOptions) ? null : ConsoleOptions.Use(options, this.Options);
        }

        public VariableValue Input(ConsoleOptions options, VariableType variableType, string message = null, params object[] arg)
        {
            return new VariableValue();
        }

        public VariableValue Input(ConsoleOptions options, string variableType, string message = null, params object[] arg)
        {
            return new VariableValue();
        }

        #region IConsole //

        /// <summary>
        /// The overloads without options pass null, so print resolves everything from this.Options,
        /// and message-writer calls record null in defaultOptions.
        /// </summary>
        public void Print(string message = null, params object[] arg)
        {
            this.Print(null, message, arg);
        }

        public void PrintLine(string message = null, params object[] arg)
        {
            this.PrintLine(null, message, arg);
        }

        public void Error(string message = null, params object[] arg)
        {
            this.Error(null, message, arg);
        }

        public void PrintValue(string message, VariableValue value, params object[] arg)
        {
            this.PrintValue(null, message, value, arg);
        }

        public void PrintValueLine(string message, VariableValue value, params object[] arg)
        {
            this.PrintValueLine(null, message, value, arg);
        }

        public void ErrorValue(string message, VariableValue value, params object[] arg)
        {
            this.ErrorValue(null, message, value, arg);
        }

        public void Print(object arg)
        {
            this.Print((ConsoleOptions)null, arg);
        }

        public void PrintLine(object arg)
        {
            this.PrintLine((ConsoleOptions)null, arg);
        }

        public void Error(object arg)
        {
            this.Error((ConsoleOptions)null, arg);
        }

        public void PrintValue(VariableValue value)
        {
            this.PrintValue((ConsoleOptions)null, value);
        }

        public void PrintValueLine(VariableValue value)
        {
            this.PrintValueLine((ConsoleOptions)null, value);
        }

        public void ErrorValue(VariableValue value)
        {
            this.ErrorValue((ConsoleOptions)null, value);
        }

        /// <summary>
        /// When the last message-writer options were also null, the read uses this.Options
        /// directly. Otherwise it uses the resolved options, and the finally block calls Reset,
        /// which returns defaultOptions to null even if the read throws.
        /// </summary>
        public VariableValue Input(VariableType variableType, string message = null, params object[] arg)
        {
            var options = this.getUsingOptions(null);
            if (options == null)
                return this.Input(this.Options, variableType, message, arg);
            try
            {
                return this.Input(options, variableType, message, arg);
            }
            finally
            {
                this.Reset();
            }
        }

        public VariableValue Input(string variableType, string message = null, params object[] arg)
        {
            return this.Input(new VariableType(Variable.DefaultTypeSpace, variableType), message, arg);
        }

        #endregion //

        #endregion public methods

        #region protected methods

        /// <summary>
        /// Returns at once when the Disposed bit is set, so repeated calls do nothing. The reader
        /// is closed and the writers are flushed, but only non-null workers whose NeedsDisposing
        /// flag is set. An IOException is swallowed and the Disposed bit is still set.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.IsDisposed)
                return;
            try
            {
                if (this.MessageReaderNeedsDisposing && this.MessageReader != null)
                    this.MessageReader.Close();
                if (this.MessageWriterNeedsDisposing && this.MessageWriter != null)
                    this.MessageWriter.Flush();
                if (this.ErrorWriterNeedsDisposing && this.ErrorWriter != null)
                    this.ErrorWriter.Flush();
            }
            catch (IOException)
            {
            }
            this.disposeFlags |= ConsoleDisposeFlags.Disposed;
        }

        #region IConsole //

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion //

        #endregion protected methods

        #region public methods

        #region IResettable //

        /// <summary>
        /// Prints an empty message with null options to the message writer. This resets
        /// defaultOptions to null and writes whatever prefix and postfix this.Options produce.
        /// </summary>
        public void Reset()
        {
            this.print(this.MessageWriter, null, false, "");
        }

        #endregion //

        #region ICloneable //

        object ICloneable.Clone()
        {
            return this.Clone();
        }

        #endregion //

        #endregion public methods

        #region public static methods

        public static ShellConsole CreateDefaultConsole()
        {
            // Passes ConsoleDisposeFlags.None, so disposing this console leaves the process's
            // standard streams untouched.
            return new ShellConsole(new ConsoleReader(System.Console.In), new ConsoleWriter(System.Console.Out), new ConsoleWriter(System.Console.Error), ConsoleDisposeFlags.None);
        }

        /// <summary>
        /// Reads from an empty string and writes messages into a StringWriter. The error writer has
        /// no underlying writer; its DataChanged handler appends each event's message to the same
        /// StringWriter, so errors and messages share one buffer.
        /// </summary>
        public static ShellConsole CreateFakeConsole()
        {
            var errorWriter = new ConsoleWriter();
            var stringReader = new StringReader("");
            var stringWriter = new StringWriter();
            errorWriter.DataChanged += (sender, e) => stringWriter.Write(e.Data.Message);
            return new ShellConsole(new ConsoleReader(stringReader), new ConsoleWriter(stringWriter), errorWriter);
        }

        /// <summary>
        /// Null passes through as null; otherwise the worker's Clone result is cast back to T.
        /// </summary>
        public static T GetClonedWorker<T>(T obj) where T : ConsoleWorker
        {
            if (obj == null)
                return null;
            return (T)obj.Clone();
        }

        #endregion public static methods
    }
}
