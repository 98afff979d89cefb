/*
 * Declares the console's output and input calls: plain, line-ending and error writes, each also in
 * a VariableValue form and a single-object form, plus Input reads that return a VariableValue. The
 * whole set is repeated with a leading ConsoleOptions argument.
 */
namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Реализует методы ввода и вывода консоли.
	/// </summary>
	public interface IConsoleMethods
	{
		/// <summary>
		/// Both message and arg may be omitted, so Print() with no arguments is a valid call.
		/// </summary>
		void Print(string message = null, params object[] arg);
		void PrintLine(string message = null, params object[] arg);
		void Error(string message = null, params object[] arg);
		void PrintValue(string message, VariableValue value, params object[] arg);
		void PrintValueLine(string message, VariableValue value, params object[] arg);
		void ErrorValue(string message, VariableValue value, params object[] arg);
		/// <summary>
		/// A single string argument binds to the string overload above, since string converts
		/// better than object; other single arguments bind here.
		/// </summary>
		void Print(object arg);
		void PrintLine(object arg);
		void Error(object arg);
		void PrintValue(VariableValue value);
		void PrintValueLine(VariableValue value);
		void ErrorValue(VariableValue value);
		VariableValue Input(VariableType variableType, string message = null, params object[] arg);
		/// <summary>
		/// Names the expected type by string instead of by a VariableType instance.
		/// </summary>
		VariableValue Input(string variableType, string message = null, params object[] arg);
		/// <summary>
		/// Same calls as above, with a ConsoleOptions passed in for that one call.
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
