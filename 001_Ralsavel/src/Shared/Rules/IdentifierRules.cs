/*
 * Defines what counts as a valid identifier and matches identifiers against regular-expression
 * patterns. Valid means not null, not empty, at most 127 characters and free of whitespace.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace Ralsavel.Shared.Rules
{
    public static class IdentifierRules
    {
        public const int MaxIdentifierLength = 127;

        [Pure]
        [SuppressMessage("Microsoft.Design",
                         "CA1054:UriParametersShouldNotBeStrings", MessageId = "id",
                         Justification = "Method is related to string comparison.")]
        public static bool IdentifierIsValid(string id)
        {
            // The checks short-circuit in order, so the regex never sees null; "ab c" fails on the
            // space, and a string of 128 characters fails on length.
            var result = !string.IsNullOrEmpty(id) &&
                         id.Length <= MaxIdentifierLength &&
                         IdentifierCorrespondsToPattern(id, @"^\S+$");
            return result;
        }

        [Pure]
        [SuppressMessage("Microsoft.Design",
         "CA1054:UriParametersShouldNotBeStrings", MessageId = "id",
         Justification = "Method is related to string comparison.")]
        [SuppressMessage("Microsoft.Design",
         "CA1054:UriParametersShouldNotBeStrings", MessageId = "pattern",
         Justification = "Method is related to string comparison.")]
        public static bool IdentifierCorrespondsToPattern(string id, string pattern)
        {
            // Null on either side gives false instead of throwing.
            if (id == null || pattern == null)
                return false;

            // The pattern is not anchored here, so a match anywhere in id counts unless the
            // pattern itself uses ^ and $.
            var result = Regex.IsMatch(id, pattern, RegexOptions.CultureInvariant);
            return result;
        }
    }
}
