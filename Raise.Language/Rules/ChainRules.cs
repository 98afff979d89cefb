/*
 * Validates chain names: null fails, and any other name must match the pattern in
 * Mvp.AsciiLettersRegex.
 */
namespace Raise.Language.Rules
{
    using System.Diagnostics.Contracts;
    using System.Text.RegularExpressions;

    public static class ChainRules
    {
        [Pure]
        public static bool NameIsValid(string name)
        {
            // The null test comes first because Regex.IsMatch throws ArgumentNullException on null
            // input.
            return name != null && Regex.IsMatch(name, Mvp.AsciiLettersRegex);
        }
    }
}
