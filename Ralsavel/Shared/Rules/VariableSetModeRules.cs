/*
 * Converts VariableSetMode values to and from the three string constants, one string per member.
 * Parsing is exact and case-sensitive, so "set" throws ArgumentException, while an enum value
 * outside the three members converts back to null rather than throwing.
 */
using System;

namespace Ralsavel.Shared.Rules
{
    public static class VariableSetModeRules
    {
        #region Открытые константы

        public const string Default = "Default";

        public const string Set = "Set";

        public const string Include = "Include";

        #endregion Открытые константы

        #region Открытые методы

        public static VariableSetMode GetSetMode(string value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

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
                        string.Format("Указано неверное значение свойства SetMode = \"{0}\".",
                            value), "value");
            }
        }

        public static string GetSetMode(VariableSetMode value)
        {
            switch (value)
            {
                case VariableSetMode.Default:
                    return Default;
                case VariableSetMode.Set:
                    return Set;
                case VariableSetMode.Include:
                    return Include;
                default:
                    // Callers writing a mode out must handle null for values with no named member,
                    // such as a number cast to VariableSetMode.
                    return null;
            }
        }

        #endregion Открытые методы
    }
}
