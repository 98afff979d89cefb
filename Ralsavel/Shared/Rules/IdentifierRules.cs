/*
 * Checks identifier text against a regular expression after trimming it and limiting its length to
 * 1 to 127 characters.
 */
using System;
using System.Text.RegularExpressions;

namespace Ralsavel.Shared.Rules
{
    public static class IdentifierRules
    {
        #region Открытые константы

        public const int MaxIdentifierLength = 127;

        #endregion Открытые константы

        #region Открытые методы

        public static bool IdentifierIsValid(string id)
        {
            // \w covers letters, digits and connector characters such as the underscore, and the
            // space lets words be separated inside a name, so "Rule 1" passes while "a-b" fails.
            return IdentifierCorrespondsToPattern(id, @"[\w ]+");
        }

        public static bool IdentifierCorrespondsToPattern(string id, string pattern)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            if (string.IsNullOrWhiteSpace(pattern))
            {
                return false;
            }

            if (id == null)
            {
                return false;
            }

            string s = id.Trim();

            int length = s.Length;

            if (length < 1 || length > MaxIdentifierLength)
            {
                return false;
            }

            const RegexOptions options = RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture;

            // Accepts only a match that covers the whole trimmed string. For "a-b" the first match
            // is "a", of length 1 against 3, so the check fails; no match at all gives a length of
            // 0.
            int matchLength = Regex.Match(s, pattern, options).Length;

            return matchLength == length;
        }

        #endregion Открытые методы
    }
}
