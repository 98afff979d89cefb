/*
 * Maps RuleExecutionMode values to and from the three string constants, one to one, so converting
 * a constant to the enum and back returns the same text.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class RuleExecutionModeRules
    {
        public const string Default = "Default";
        public const string Best = "Best";
        public const string All = "All";

        public static RuleExecutionMode GetExecutionMode(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // Matching is exact and case-sensitive with no trimming, so "best" or " Best" throws
            // ArgumentException.
            switch (value)
            {
                case Default:
                    return RuleExecutionMode.Default;
                case Best:
                    return RuleExecutionMode.Best;
                case All:
                    return RuleExecutionMode.All;
                default:
                    throw new ArgumentException(
                        string.Format("Указано неверное значение свойства ShellExecutionMode = \"{0}\".",
                            value), "value");
            }
        }

        public static string GetExecutionMode(RuleExecutionMode value)
        {
            switch (value)
            {
                case RuleExecutionMode.Default:
                    return Default;
                case RuleExecutionMode.Best:
                    return Best;
                case RuleExecutionMode.All:
                    return All;
                default:
                    // A value outside the three named members gives null rather than an exception.
                    return null;
            }
        }
    }
}
