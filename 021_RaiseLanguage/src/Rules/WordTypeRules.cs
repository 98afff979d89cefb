/*
 * Word type name check. It uses the same Mvp.AsciiLettersDigitsUnderscoreRegex pattern as
 * KnowledgeRules.NameIsValid, so both accept the same names.
 */
using System;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace Raise.Language.Rules
{
    public static class WordTypeRules
    {
        [Pure]
        public static bool NameIsValid(string name)
        {
            Contract.Requires<ArgumentNullException>(name != null);

            return Regex.IsMatch(name, Mvp.AsciiLettersDigitsUnderscoreRegex);
        }
    }
}
