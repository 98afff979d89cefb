/*
 * Maps VariableSetMode members to identical strings and back. Parsing is exact and case-sensitive;
 * unknown text or null throws ArgumentException without a parameter name, and an undefined enum
 * value formats as null.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class VariableSetModeRules
    {
        public const String Default = "Default";
        public const String Set = "Set";
        public const String Include = "Include";

        /// <summary>
        /// "Include" yields VariableSetMode.Include, but "include" throws.
        /// </summary>
        public static VariableSetMode GetSetMode(String value)
        {
            switch (value)
            {
                case Default:
                    return VariableSetMode.Default;
                case Set:
                    return VariableSetMode.Set;
                case Include:
                    return VariableSetMode.Include;
                default:
                    throw new ArgumentException(
                        String.Format("Unknown set mode identifier: \"{0}\".", value));
            }
        }

        public static String GetSetMode(VariableSetMode value)
        {
            switch (value)
            {
                case VariableSetMode.Default:
                    return Default;
                case VariableSetMode.Set:
                    return Set;
                case VariableSetMode.Include:
                    return Include;
            }
            // Reached only for numeric values outside the three named members.
            return null;
        }
    }
}
