/*
 * Parameterless void delegate type for confidence strategy block actions.
 */
namespace Ralsavel.Shell.Strategics
{
    public delegate void ConfidenceStrategyBlockAction();
}
