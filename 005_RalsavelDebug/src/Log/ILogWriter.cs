/*
 * Line-oriented log sink, with a plain overload and a composite-format overload that takes
 * arguments.
 */
namespace Ralsavel.Debug.Log
{
	public interface ILogWriter
	{
		void WriteLine(string s);
		void WriteLine(string format, params object[] args);
	}
}
