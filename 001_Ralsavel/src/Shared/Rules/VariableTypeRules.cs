/*
 * Holds the default real-number epsilon of 1e-10 and validates variable type names and epsilons.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shared.Rules
{
    public static class VariableTypeRules
    {
        public const Double DefaultRealTypeEpsilon = 1e-10;

        [Pure]
        public static bool NameIsValid(String name)
        {
            return (name != null) ? (name.Length > 0) : false;
        }

        [Pure]
        public static bool EpsilonIsValid(double epsilon)
        {
            // Zero passes; negative values fail, and so does NaN, because NaN >= 0 is false.
            return epsilon >= 0;
        }

        public static void ValidateName(String name)
        {
            if (NameIsValid(name) == false)
                throw new ArgumentException("'Name' is invalid.", "name");
        }
    }
}
