/*
 * Line-oriented log sink with plain and composite-format overloads.
 */
namespace Ralsavel.Debug.Log
{
    public interface ILogWriter
    {
        void WriteLine(string s);
        void WriteLine(string format, params object[] args);
    }
}
