/*
 * Contract that returns the checked value for a named console option.
 */
namespace Ralsavel.Shell.Console
{
    public interface IConsoleOptionsValueChecker
    {
        object GetCheckedValue(string name, object value);
    }
}
