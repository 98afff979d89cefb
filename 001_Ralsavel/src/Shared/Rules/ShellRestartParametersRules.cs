/*
 * Holds the default restart limit of 3 and accepts any non-negative maximum, zero included.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shared.Rules
{
    public static class ShellRestartParametersRules
    {
        public const Int32 DefaultMaxCount = 3;

        [Pure]
        public static bool MaxCountIsValid(int maxCount)
        {
            return maxCount >= 0;
        }
    }
}
