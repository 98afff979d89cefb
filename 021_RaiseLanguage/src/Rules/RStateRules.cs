/*
 * Rejects exactly six state types: int?, string, decimal, float, double and uint. Any other Type
 * passes, including plain int.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Language.Rules
{
    public static class RStateRules
    {
        [Pure]
        public static bool TypeIsValid(Type stateType)
        {
            Contract.Requires<ArgumentNullException>(stateType != null);

            // The comparisons are exact Type equality, so other nullable types such as long? pass.
            return typeof(int?) != stateType &&
                   typeof(string) != stateType &&
                   typeof(decimal) != stateType &&
                   typeof(float) != stateType &&
                   typeof(double) != stateType &&
                   typeof(uint) != stateType;
        }
    }
}
