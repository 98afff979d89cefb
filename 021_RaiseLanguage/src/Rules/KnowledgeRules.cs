/*
 * Name check used by the contracts: a name is valid when Regex.IsMatch succeeds with
 * Mvp.AsciiLettersDigitsUnderscoreRegex.
 */
using System;
using System.Diagnostics.Contracts;
using System.Text.RegularExpressions;

namespace Raise.Language.Rules
{
    public static class KnowledgeRules
    {
        [Pure]
        public static bool NameIsValid(string name)
        {
            Contract.Requires<ArgumentNullException>(name != null);

            return Regex.IsMatch(name, Mvp.AsciiLettersDigitsUnderscoreRegex);
        }
    }
}
