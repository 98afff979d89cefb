/*
 * Builds a variable history label with string.Format: the variable event name, a colon, then the
 * variable's text.
 */
using Ralsavel.Shell.Console;

namespace Ralsavel.Shell.History
{
    public sealed class HistoryVariableItem : HistorySpecifiedMessageItem<HistoryVariableType>
    {
        public static string GetTypeString(HistoryVariableType variableType, Variable variable, ConsoleOptions consoleOptions)
        {
            return string.Format("{0}: {1}", variableType, variable);
        }
    }
}
