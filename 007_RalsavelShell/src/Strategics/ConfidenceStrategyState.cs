/*
 * The two confidence strategy states: Statement and Condition.
 */
namespace Ralsavel.Shell.Strategics
{
    public enum ConfidenceStrategyState
    {
        Statement,

        Condition
    }
}
