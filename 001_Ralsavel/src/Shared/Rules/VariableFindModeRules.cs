/*
 * Maps VariableFindMode members to identical strings and back. Parsing is exact and
 * case-sensitive; unknown text or null throws ArgumentException without a parameter name, and an
 * undefined enum value formats as null.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class VariableFindModeRules
    {
        public const String Default = "Default";
        public const String RulesFirst = "RulesFirst";
        public const String FindFirst = "FindFirst";

        /// <summary>
        /// "RulesFirst" yields VariableFindMode.RulesFirst, but "rulesfirst" throws.
        /// </summary>
        public static VariableFindMode GetFindMode(String value)
        {
            switch (value)
            {
                case FindFirst:
                    return VariableFindMode.FindFirst;
                case Default:
                    return VariableFindMode.Default;
                case RulesFirst:
                    return VariableFindMode.RulesFirst;
                default:
                    throw new ArgumentException(
                        String.Format("Unknown find mode identifier: \"{0}\".", value));
            }
        }

        public static String GetFindMode(VariableFindMode value)
        {
            switch (value)
            {
                case VariableFindMode.Default:
                    return Default;
                case VariableFindMode.RulesFirst:
                    return RulesFirst;
                case VariableFindMode.FindFirst:
                    return FindFirst;
            }
            // Reached only for numeric values outside the three named members.
            return null;
        }
    }
}
