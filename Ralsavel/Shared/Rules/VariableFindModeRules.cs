/*
 * Converts VariableFindMode values to and from five string constants, one string per member, so
 * each constant maps to the enum and back to the same text. Unknown text throws ArgumentException,
 * while an enum value outside the five members maps back to null.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class VariableFindModeRules
    {
        public const string Default = "Default";

        public const string RulesFirst = "RulesFirst";

        public const string FindFirst = "FindFirst";

        public const string FindAllowed = "FindAllowed";

        public const string FindAfterFinishedRules = "FindAfterFinishedRules";

        /// <summary>
        /// Case-sensitive; only the constant names are accepted.
        /// </summary>
        public static VariableFindMode GetFindMode(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            // No trimming is done, so "FindFirst " with a trailing space is rejected even though
            // it differs only by whitespace.
            switch (value)
            {
                case Default:
                    return VariableFindMode.Default;
                case FindFirst:
                    return VariableFindMode.FindFirst;
                case RulesFirst:
                    return VariableFindMode.RulesFirst;
                case FindAllowed:
                    return VariableFindMode.FindAllowed;
                case FindAfterFinishedRules:
                    return VariableFindMode.FindAfterFinishedRules;
                default:
                    throw new ArgumentException(
                        string.Format("Указано неверное значение свойства FindMode = \"{0}\".",
                            value), "value");
            }
        }

        public static string GetFindMode(VariableFindMode value)
        {
            switch (value)
            {
                case VariableFindMode.FindFirst:
                    return FindFirst;
                case VariableFindMode.RulesFirst:
                    return RulesFirst;
                case VariableFindMode.Default:
                    return Default;
                case VariableFindMode.FindAllowed:
                    return FindAllowed;
                case VariableFindMode.FindAfterFinishedRules:
                    return FindAfterFinishedRules;
                default:
                    // Returning null instead of throwing leaves it to the caller to notice a value
                    // such as (VariableFindMode)99 that has no text form.
                    return null;
            }
        }
    }
}
