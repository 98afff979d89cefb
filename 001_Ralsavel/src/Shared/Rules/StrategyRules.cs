/*
 * Validates strategy names: null or empty is invalid, any other string, even whitespace, is valid;
 * ValidateName throws ArgumentException for invalid ones.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shared.Rules
{
    public static class StrategyRules
    {
        [Pure]
        public static bool NameIsValid(String name)
        {
            return (name != null) ? (name.Length > 0) : false;
        }

        public static void ValidateName(String name)
        {
            if (NameIsValid(name) == false)
                throw new ArgumentException("'Name' is invalid.", "name");
        }
    }
}
