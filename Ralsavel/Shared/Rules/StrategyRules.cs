/*
 * Accepts a strategy name unless it is null, empty or only whitespace, and turns a rejected name
 * into a RalsavelBaseException.
 */
namespace Ralsavel.Shared.Rules
{
    public static class StrategyRules
    {
        public static bool NameIsValid(string name)
        {
            return !string.IsNullOrWhiteSpace(name);
        }

        public static void ValidateName(string name)
        {
            if (!NameIsValid(name))
            {
                throw new RalsavelBaseException("InvalidStrategyName");
            }
        }
    }
}
