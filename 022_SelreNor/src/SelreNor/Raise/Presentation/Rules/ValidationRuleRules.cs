/*
 * Accepts an error text only if it is non-null and has a non-whitespace character.
 */
using System;

namespace SelreNor.Raise.Presentation.Rules
{
    public static class ValidationRuleRules
    {
        public static bool ErrorTextIsValid(String text)
        {
            return !String.IsNullOrWhiteSpace(text);
        }
    }
}
