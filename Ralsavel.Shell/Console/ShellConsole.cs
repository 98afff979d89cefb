using System;
using System.IO;
using System.Linq;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.GlobalContext;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Represents a console worker designed to communicate with shell variables.
    /// </summary>
    public sealed class ShellConsole : ConsoleWorker, IConsole, IConsoleMethods, IResettable, IDisposable, ICloneable
    {
        /// <summary>
        /// Snapshot of Options taken once in construct and never reassigned afterwards; Reset
        /// applies it back onto Options.
        /// </summary>
        private ConsoleOptions defaultOptions;
        /// <summary>
        /// Kept so that a clone is built with the same ownership flags as this console.
        /// </summary>
        private ConsoleDisposeFlags disposeFlags;



        /// <summary>
        /// Shared by both constructors. When options is null a fresh ConsoleOptions is used.
        /// Otherwise the caller's instance itself becomes Options, so later changes and Reset act
        /// on that same object.
        /// </summary>
        private void construct(
            ConsoleReader messageReader, ConsoleWriter messageWriter, ConsoleWriter errorWriter,
            ConsoleDisposeFlags disposeFlags, ConsoleOptions options)
        {
            // ReferenceEquals bypasses any == overload that ConsoleOptions may define.
            if (object.ReferenceEquals(options, null))
                Options = new ConsoleOptions();
            else Options = options;

            MessageReader = messageReader;
            MessageWriter = messageWriter;
            ErrorWriter = errorWriter;
            this.disposeFlags = disposeFlags;

            // Each flag bit independently decides whether Dispose releases the matching worker.
            // For example, DisposeReader alone disposes only the reader and leaves both writers
            // open.
            MessageReaderNeedsDisposing = (disposeFlags & ConsoleDisposeFlags.DisposeReader) != 0;
            MessageWriterNeedsDisposing = (disposeFlags & ConsoleDisposeFlags.DisposeWriter) != 0;
            ErrorWriterNeedsDisposing = (disposeFlags & ConsoleDisposeFlags.DisposeErrorWriter) != 0;

            // The snapshot is taken after Options is assigned and is a clone, so later edits to
            // Options cannot alter the state that Reset restores.
            defaultOptions = Options.Clone();
        }

        /// <summary>
        /// Common path for every plain print and error overload; eoln selects whether the writer
        /// ends the line.
        /// </summary>
        private void print(ConsoleWriter writer, ConsoleOptions options, bool eoln,
                           string message, params object[] arg)
        {
            // Checked before any writer is touched, since Dispose may have set owned writers to
            // null.
            CheckDisposed();

            ConsoleOptions usingOptions = getUsingOptions(options);

            writer.Write(usingOptions, eoln, message, arg);
        }

        /// <summary>
        /// The explicit one-element array keeps an object[] argument from being spread into params,
        /// so it reaches "{0}" as a single value.
        /// </summary>
        private void print(ConsoleWriter writer, ConsoleOptions options, bool eoln, object arg)
        {
            print(writer, options, eoln, "{0}", new object[] { arg });
        }

        /// <summary>
        /// Writes the message once per version of the value. Each time, that version is argument
        /// {0} and the caller's arguments move up by one. With arg = { "x" } the writer receives {
        /// version, "x" }, so a message such as "{1} = {0}" prints one line per version when eoln
        /// is true. A value with no versions writes nothing, not even the message.
        /// </summary>
        private void printValue(ConsoleWriter writer, ConsoleOptions options, bool eoln,
                                string message, VariableValue value, params object[] arg)
        {
            CheckDisposed();

            ConsoleOptions usingOptions = getUsingOptions(options);
            // Read from the effective options, so a per-call set can change the count for a single
            // call. The unboxing cast requires the option to hold an int. Zero means every version
            // is listed.
            int count = (int)usingOptions["OutputVersionsCount"];
            var enumerable =
                count == 0 ?
                value.Versions.OrderByDescending(version => version.ConfidenceFactor) :
                value.Versions.GetBestVersions(count).OrderByDescending(version => version.ConfidenceFactor);
 
            foreach (VariableVersion version in enumerable)
            {
                var args = new object[arg.Length + 1];
                args[0] = version;
                arg.CopyTo(args, 1);
                writer.Write(usingOptions, eoln, message, args);
            }
        }

        /// <summary>
        /// "{0}" with no extra arguments prints each version on its own.
        /// </summary>
        private void printValue(ConsoleWriter writer, ConsoleOptions options, bool eoln, VariableValue value)
        {
            printValue(writer, options, eoln, "{0}", value);
        }



        /// <summary>
        /// Per-call options replace the console's Options entirely for that call; the two sets are
        /// not merged.
        /// </summary>
        private ConsoleOptions getUsingOptions(ConsoleOptions options)
        {
            if (!object.ReferenceEquals(options, null))
                return options;

            return Options;
        }



        /// <summary>
        /// A collection to contain all available action options of the console.
        /// </summary>
        public ConsoleOptions Options { get; private set; }

        /// <summary>
        /// A reader used to read all messages from the console.
        /// </summary>
        public ConsoleReader MessageReader { get; private set; }

        /// <summary>
        /// A writer used to output all messages to the output stream.
        /// </summary>
        public ConsoleWriter MessageWriter { get; private set; }

        /// <summary>
        /// A writer used to output all messages to the error stream.
        /// </summary>
        public ConsoleWriter ErrorWriter { get; private set; }

        /// <summary>
        /// Determines whether the internal worker needs disposing at disposal 
        /// time of the console.
        /// </summary>
        public bool MessageReaderNeedsDisposing { get; private set; }

        /// <summary>
        /// Determines whether the internal worker needs disposing at disposal 
        /// time of the console.
        /// </summary>
        public bool MessageWriterNeedsDisposing { get; private set; }

        /// <summary>
        /// Determines whether the internal worker needs disposing at disposal 
        /// time of the console.
        /// </summary>
        public bool ErrorWriterNeedsDisposing { get; private set; }


        /// <summary>
        /// Determines whether the disposer method was called.
        /// </summary>
        public bool IsDisposed { get { return isDisposed; } }



        /// <summary>
        /// Creates an instance.
        /// </summary>
        /// <param name="messageReader">
        /// A reader used to read all messages from the console.
        /// </param>
        /// <param name="messageWriter">
        /// A writer used to output all messages to the output stream.
        /// </param>
        /// <param name="errorWriter">
        /// A writer used to output all messages to the error stream.
        /// </param>
        /// <param name="disposeFlags">
        /// Specifies whether all internal workers need to automatically dispose at 
        /// the final stage.
        /// </param>
        /// <param name="options">
        /// A set of predefined options to set up the console.
        /// </param>
        public ShellConsole(ConsoleReader messageReader, ConsoleWriter messageWriter, ConsoleWriter errorWriter,
                            ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll, ConsoleOptions options = null)
        {
            // Every worker is required; the Clone path also passes through these checks.
            if (object.ReferenceEquals(messageReader, null))
                throw new ArgumentNullException("messageReader");

            if (object.ReferenceEquals(messageWriter, null))
                throw new ArgumentNullException("messageWriter");

            if (object.ReferenceEquals(errorWriter, null))
                throw new ArgumentNullException("errorWriter");

            construct(messageReader, messageWriter, errorWriter, disposeFlags, options);
        }

        /// <summary>
        /// Creates an instance based on standard .NET text readers and writers.
        /// </summary>
        /// <param name="messageReader">
        /// A text reader that uses console messages to input.
        /// </param>
        /// <param name="messageWriter">
        /// A text writer that uses to output console messages.
        /// </param>
        /// <param name="errorWriter">
        /// A text writer that uses to output console errors.
        /// </param>
        /// <param name="disposeFlags">
        /// Specifies whether all internal workers need to automatically dispose at 
        /// the final stage.
        /// </param>
        /// <param name="options">
        /// A set of predefined options to set up the console.
        /// </param>
        public ShellConsole(TextReader messageReader, TextWriter messageWriter, TextWriter errorWriter,
                            ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll,
                            ConsoleOptions options = null)
        {
            // The reader receives both wrapped writers because Input hands its prompt message to
            // ReadValue instead of printing it here. The same disposeFlags go to every wrapper and
            // to construct.
            var interMessageWriter = new ConsoleTextWriter(messageWriter, disposeFlags);
            var interErrorWriter = new ConsoleTextWriter(errorWriter, disposeFlags);
            var interMessageReader =
                new ConsoleTextReader(messageReader, interMessageWriter, interErrorWriter, disposeFlags);

            construct(interMessageReader, interMessageWriter, interErrorWriter, disposeFlags, options);
        }



        /// <summary>
        /// Creates an identical copy of the console.
        /// </summary>
        /// <returns>
        /// A copy of the console.
        /// </returns>
        public ShellConsole Clone()
        {
            // Delegates to the explicit ICloneable implementation, which always builds a
            // ShellConsole, so the cast cannot fail.
            return (ShellConsole)(this as ICloneable).Clone();
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void Print(ConsoleOptions options, string message = null, params object[] arg)
        {
            print(MessageWriter, options, false, message, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintLine(ConsoleOptions options, string message = null, params object[] arg)
        {
            print(MessageWriter, options, true, message, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void Error(ConsoleOptions options, string message = null, params object[] arg)
        {
            // Error output always ends the line; no error overload stays on the same line.
            print(ErrorWriter, options, true, message, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            // With eoln false all versions are written one after another without line breaks, so
            // the message itself has to separate them.
            printValue(MessageWriter, options, false, message, value, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintValueLine(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            printValue(MessageWriter, options, true, message, value, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void ErrorValue(ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            printValue(ErrorWriter, options, true, message, value, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void Print(ConsoleOptions options, object arg)
        {
            print(MessageWriter, options, false, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void PrintLine(ConsoleOptions options, object arg)
        {
            print(MessageWriter, options, true, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void Error(ConsoleOptions options, object arg)
        {
            print(ErrorWriter, options, true, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void PrintValue(ConsoleOptions options, VariableValue value)
        {
            printValue(MessageWriter, options, false, value);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void PrintValueLine(ConsoleOptions options, VariableValue value)
        {
            printValue(MessageWriter, options, true, value);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="options">
        /// Single console output actions options. Maybe null if only 
        /// <see cref="ConsoleOptions.OutputVersionsCount"/> and console settings that 
        /// allow to display versions confidence factor.
        /// </param>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void ErrorValue(ConsoleOptions options, VariableValue value)
        {
            printValue(ErrorWriter, options, true, value);
        }



        /// <summary>
        /// Outputs a message to the message stream and performs the action of reading.
        /// </summary>
        /// <param name="options">
        /// Single console input actions options. Maybe null if only 
        /// anout-system console settings will be used.
        /// </param>
        /// <param name="variableType">
        /// The type of variable to use to parse the input read.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        /// <returns>
        /// A value to that the read result has been parsed.
        /// </returns>
        public VariableValue Input(ConsoleOptions options, VariableType variableType,
                                   string message = null, params object[] arg)
        {
            // Checked before the reader is used, since Dispose may have cleared it.
            CheckDisposed();

            ConsoleOptions usingOptions = getUsingOptions(options);

            // Printing the prompt and parsing the reply both happen inside ReadValue, with the
            // same effective options.
            return MessageReader.ReadValue(usingOptions, variableType, message, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and performs the action of reading.
        /// </summary>
        /// <param name="options">
        /// Single console input actions options. Maybe null if only 
        /// anout-system console settings will be used.
        /// </param>
        /// <param name="variableType">
        /// The type of variable to use to parse the input read.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        /// <returns>
        /// A value to that the read result has been parsed.
        /// </returns>
        public VariableValue Input(
            ConsoleOptions options, string variableType, string message = null, params object[] arg)
        {
            // The name is resolved against VariableTypeCollection.CurrentContext at call time, so
            // the same string can map to a different type when another context is current.
            VariableType rvariableType = VariableTypeCollection.CurrentContext[variableType];
            return Input(options, rvariableType, message, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void Print(string message = null, params object[] arg)
        {
            // Null options makes every option-less overload use the console's own Options.
            Print(null, message, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintLine(string message = null, params object[] arg)
        {
            PrintLine(null, message, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void Error(string message = null, params object[] arg)
        {
            Error(null, message, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintValue(string message, VariableValue value, params object[] arg)
        {
            PrintValue(null, message, value, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void PrintValueLine(string message, VariableValue value, params object[] arg)
        {
            PrintValueLine(null, message, value, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="value">
        /// A shell variable to output that can contain a format specification.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        public void ErrorValue(string message, VariableValue value, params object[] arg)
        {
            ErrorValue(null, message, value, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void Print(object arg)
        {
            // The cast selects the options overload; a bare null would also match Print(string,
            // params object[]). The same applies to PrintLine and Error below.
            Print((ConsoleOptions)null, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void PrintLine(object arg)
        {
            PrintLine((ConsoleOptions)null, arg);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="arg">
        /// A value to output that will be executed as the parameter of string.Format method.
        /// </param>
        public void Error(object arg)
        {
            Error((ConsoleOptions)null, arg);
        }



        /// <summary>
        /// Outputs a message to the message stream.
        /// </summary>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void PrintValue(VariableValue value)
        {
            // The cast is needed because a bare null would also match PrintValue(string,
            // VariableValue, params object[]). The same applies to the other value overloads
            // below.
            PrintValue((ConsoleOptions)null, value);
        }

        /// <summary>
        /// Outputs a message to the message stream and then goes to a new line.
        /// </summary>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void PrintValueLine(VariableValue value)
        {
            PrintValueLine((ConsoleOptions)null, value);
        }

        /// <summary>
        /// Outputs a message to the error stream and then goes to a new line.
        /// </summary>
        /// <param name="value">
        /// A shell variable to output.
        /// </param>
        public void ErrorValue(VariableValue value)
        {
            ErrorValue((ConsoleOptions)null, value);
        }



        /// <summary>
        /// Outputs a message to the message stream and performs the action of reading (with no options).
        /// </summary>
        /// <param name="variableType">
        /// The type of variable to use to parse the input read.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        /// <returns>
        /// A value to that the read result has been parsed.
        /// </returns>
        public VariableValue Input(VariableType variableType, string message = null, params object[] arg)
        {
            return Input(null, variableType, message, arg);
        }

        /// <summary>
        /// Outputs a message to the message stream and performs the action of reading (with no options).
        /// </summary>
        /// <param name="variableType">
        /// The type of variable to use to parse the input read.
        /// </param>
        /// <param name="message">
        /// The message to output that can contain a format specification. Every 
        /// format specification must match an argument of the array.
        /// </param>
        /// <param name="arg">
        /// An array of arguments to substitute the format specificator in the message 
        /// to output.
        /// </param>
        /// <returns>
        /// A value to that the read result has been parsed.
        /// </returns>
        public VariableValue Input(string variableType, string message = null, params object[] arg)
        {
            return Input(null, variableType, message, arg);
        }



        /// <summary>
        /// Releases all resources of the console.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only owned workers that implement IDisposable are released. Each is set to null
            // afterwards, so a second Dispose call finds nothing left to release. Workers not
            // owned stay attached.
            if (disposing)
            {
                if (MessageReaderNeedsDisposing && MessageReader is IDisposable)
                {
                    (MessageReader as IDisposable).Dispose();
                    MessageReader = null;
                }

                if (MessageWriterNeedsDisposing && MessageWriter is IDisposable)
                {
                    (MessageWriter as IDisposable).Dispose();
                    MessageWriter = null;
                }

                // If one instance serves as both writers and both writer flags are set, that
                // instance receives Dispose twice, because nulling MessageWriter does not clear
                // ErrorWriter.
                if (ErrorWriterNeedsDisposing && ErrorWriter is IDisposable)
                {
                    (ErrorWriter as IDisposable).Dispose();
                    ErrorWriter = null;
                }
            }

            // The base call runs on both paths, after the owned workers have been released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Releases all resources of the console.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // The workers were already released above, so finalization is skipped.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Resets the console to its default settings.
        /// </summary>
        public void Reset()
        {
            // Options keeps its reference and Setup is applied to it. Anyone holding Options,
            // including a caller who passed it in, therefore sees the reset.
            Options.Setup(defaultOptions);
        }



        /// <summary>
        /// Cloneable workers are copied. Others are shared with this console under the same
        /// disposeFlags, so disposing either console may dispose the shared worker. The clone's
        /// defaults come from the current Options, so Reset on the clone returns to the state at
        /// cloning time, not to this console's defaults. When one cloneable worker serves as both
        /// writers, as in the fake console, the clone gets two separate copies.
        /// </summary>
        object ICloneable.Clone()
        {
            ConsoleReader messageReader = GetClonedWorker(MessageReader);
            ConsoleWriter messageWriter = GetClonedWorker(MessageWriter);
            ConsoleWriter errorWriter = GetClonedWorker(ErrorWriter);

            return new ShellConsole(messageReader, messageWriter, errorWriter, disposeFlags, Options.Clone());
        }



        /// <summary>
        /// Creates a default console. It uses the <see cref="System.Console.In"/>, 
        /// <see cref="System.Console.Out"/>  and <see cref="System.Console.Error"/> streams.
        /// </summary>
        /// <returns>
        /// A default console based on <see cref="System.Console.In"/>, 
        /// <see cref="System.Console.Out"/>  and <see cref="System.Console.Error"/> streams.
        /// </returns>
        public static ShellConsole CreateDefaultConsole()
        {
            // None is passed so this console does not mark the process-wide System.Console streams
            // for disposal.
            return new ShellConsole(
                System.Console.In, System.Console.Out, System.Console.Error, ConsoleDisposeFlags.None, null);
        }

        /// <summary>
        /// Creates an empty (fake) console that operates on input and output manually. 
        /// It is useful in case of testing the session or console behaviour.
        /// </summary>
        /// <returns>
        /// An empty (fake) console
        /// </returns>
        public static ShellConsole CreateFakeConsole()
        {
            // One writer serves both streams so a test reads messages and errors from one place.
            // None leaves disposal of the fakes to the caller.
            var fakeReader = new ConsoleFakeReader();
            var fakeWriter = new ConsoleFakeWriter();

            return new ShellConsole(fakeReader, fakeWriter, fakeWriter, ConsoleDisposeFlags.None, null);
        }

        /// <summary>
        /// Creates an identical clone of the given worker if it is possible. Otherwise returns the existing provided worker.
        /// </summary>
        /// <typeparam name="T">
        /// The type of the given console worker.
        /// </typeparam>
        /// <param name="obj">
        /// The console worker to clone.
        /// </param>
        /// <returns>
        /// An identical copy of the console worker or the existing worker if it is not Cloneable.
        /// </returns>
        public static T GetClonedWorker<T>(T obj) where T : ConsoleWorker
        {
            // Non-cloneable workers come back as the same instance, so the result is shared with
            // the caller.
            if (!(obj is ICloneable))
                return obj;

            // The cast assumes Clone returns an object of type T; any other type throws
            // InvalidCastException.
            return (T)(obj as ICloneable).Clone();
        }
    }
}
