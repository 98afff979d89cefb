/*
 * Which branch a rule executes: Then, Else, or both.
 */
namespace Ralsavel.Shell
{
    public enum RuleExecutionType
    {
        Then,

        Else,

        ThenElse
    }
}
