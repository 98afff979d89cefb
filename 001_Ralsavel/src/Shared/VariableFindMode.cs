/*
 * Enumerates variable find modes; VariableFindModeRules converts them to same-named strings.
 */
namespace Ralsavel.Shared
{
    public enum VariableFindMode
    {
        Default,
        RulesFirst,
        FindFirst
    }
}
