/*
 * Glyph checks used by the contracts. Type names must match Mvp.AsciiLettersRegex, while values
 * must match Mvp.AsciiLettersDigitsUnderscoreRegex, the same pattern used for knowledge names.
 */
using System;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace Raise.Language.Rules
{
    public static class GlyphRules
    {
        [Pure]
        public static bool TypeNameIsValid(string typeName)
        {
            Contract.Requires<ArgumentNullException>(typeName != null);

            return Regex.IsMatch(typeName, Mvp.AsciiLettersRegex);
        }

        [Pure]
        public static bool ValueIsValid(string value)
        {
            Contract.Requires<ArgumentNullException>(value != null);

            return Regex.IsMatch(value, Mvp.AsciiLettersDigitsUnderscoreRegex);
        }
    }
}
