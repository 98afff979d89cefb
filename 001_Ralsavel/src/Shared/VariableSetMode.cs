/*
 * Enumerates variable set modes; VariableSetModeRules converts them to same-named strings.
 */
namespace Ralsavel.Shared
{
    public enum VariableSetMode
    {
        Default,
        Set,
        Include
    }
}
