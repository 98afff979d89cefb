/*
 * Console I/O contract built in two parallel halves: each Print, PrintLine, Error, value-printing
 * and Input overload appears once on its own and once with a leading ConsoleOptions argument.
 * Message overloads take a format string plus params arguments, object overloads take a single
 * value, and the Value overloads print a VariableValue. Input returns a VariableValue, and the
 * expected type is given either as a VariableType or as a string.
 */
using System;

namespace Ralsavel.Shell.Console
{
    public interface IConsoleMethods
    {
        void Print(string message = null, params object[] arg);

        void PrintLine(string message = null, params object[] arg);

        void Error(string message = null, params object[] arg);



        void PrintValue(string message, VariableValue value, params object[] arg);

        void PrintValueLine(string message, VariableValue value, params object[] arg);

        void ErrorValue(string message, VariableValue value, params object[] arg);



        void Print(object arg);
        
        void PrintLine(object arg);

        void Error(object arg);



        void PrintValue(VariableValue value);

        void PrintValueLine(VariableValue value);

        void ErrorValue(VariableValue value);



        /// <summary>
        /// Returns the entered value as a VariableValue; the expected type is passed as a
        /// VariableType object, and the message and arguments are optional.
        /// </summary>
        VariableValue Input(VariableType variableType, string message = null, params object[] arg);



        /// <summary>
        /// Same as the overload above, except that the type is named by a string.
        /// </summary>
        VariableValue Input(string variableType, string message = null, params object[] arg);



        /// <summary>
        /// The overloads from here on mirror the ones above one for one, each with an added
        /// ConsoleOptions first argument.
        /// </summary>
        void Print(ConsoleOptions options, string message = null, params object[] arg);

        void PrintLine(ConsoleOptions options, string message = null, params object[] arg);

        void Error(ConsoleOptions options, string message = null, params object[] arg);



        void PrintValue(ConsoleOptions options, string message, VariableValue value, params object[] arg);

        void PrintValueLine(ConsoleOptions options, string message, VariableValue value, params object[] arg);

        void ErrorValue(ConsoleOptions options, string message, VariableValue value, params object[] arg);



        void Print(ConsoleOptions options, object arg);
        
        void PrintLine(ConsoleOptions options, object arg);

        void Error(ConsoleOptions options, object arg);



        void PrintValue(ConsoleOptions options, VariableValue value);

        void PrintValueLine(ConsoleOptions options, VariableValue value);

        void ErrorValue(ConsoleOptions options, VariableValue value);



        VariableValue Input(ConsoleOptions options, VariableType variableType, string message = null, params object[] arg);



        VariableValue Input(ConsoleOptions options, string variableType, string message = null, params object[] arg);
    }
}
