/*
 * Validates registry keys as non-null, non-empty strings and checks that two unregister tokens are
 * the same object.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shared.Rules
{
    public static class ObjectRegistryRules
    {
        [Pure]
        public static bool KeyIsValid(String key)
        {
            return (key != null) ? (key.Length > 0) : false;
        }

        public static void ValidateKey(String key)
        {
            if (KeyIsValid(key) == false)
                throw new ArgumentException("'Key' is invalid.", "key");
        }

        [Pure]
        public static bool UnregisterTokensIsEqual(
            Object unregisterToken1, Object unregisterToken2)
        {
            // Both parameters are typed Object, so == compares references, not Equals; two
            // separately boxed equal numbers do not match.
            return unregisterToken1 == unregisterToken2;
        }

        /// <summary>
        /// Throws ArgumentException naming unregisterToken2 when the tokens differ.
        /// </summary>
        public static void ValidateUnregisterTokensEquality(
            Object unregisterToken1, Object unregisterToken2)
        {
            if (UnregisterTokensIsEqual(unregisterToken1, unregisterToken2) == false)
                throw new ArgumentException("'UnregisterTokens' are not equal.", "unregisterToken2");
        }
    }
}
