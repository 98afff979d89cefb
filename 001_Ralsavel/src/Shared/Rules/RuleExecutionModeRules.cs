/*
 * Converts RuleExecutionMode values to and from their exact names; unknown or null text throws
 * ArgumentException, and an undefined enum value formats as null.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class RuleExecutionModeRules
    {
        public const String Default = "Default";
        public const String Best = "Best";
        public const String All = "All";

        public static RuleExecutionMode GetExecutionMode(String value)
        {
            switch (value)
            {
                case Default:
                    return RuleExecutionMode.Default;
                case Best:
                    return RuleExecutionMode.Best;
                case All:
                    return RuleExecutionMode.All;
                // Unlike ExecutionStateRules, this ArgumentException carries no parameter name.
                default:
                    throw new ArgumentException(
                        String.Format("Unknown execution mode identifier: \"{0}\".", value));
            }
        }

        public static String GetExecutionMode(RuleExecutionMode value)
        {
            switch (value)
            {
                case RuleExecutionMode.Default:
                    return Default;
                case RuleExecutionMode.Best:
                    return Best;
                case RuleExecutionMode.All:
                    return All;
            }
            // Reached only for a numeric value outside Default, Best and All.
            return null;
        }
    }
}
