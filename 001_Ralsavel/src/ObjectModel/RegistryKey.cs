/*
 * Wraps a string used as a registry key, comparing ordinally and case-sensitively. Converting from
 * a string does not validate it; IsValid and Validate apply the identifier rules on request. The
 * default value holds null, so it is empty and invalid, prints as an empty string and hashes to 0.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.ObjectModel
{
    [Serializable]
    public struct RegistryKey : IEquatable<RegistryKey>, IEquatable<string>
    {
        private readonly string keyString;

        private RegistryKey(string key)
        {
            keyString = key;
        }

        public static implicit operator RegistryKey(string key)
        {
            // No check here; ObjectRegistryItem and the registry contracts validate later.
            return new RegistryKey(key);
        }

        public static bool operator ==(RegistryKey first, RegistryKey second)
        {
            return first.Equals(second);
        }

        public static bool operator !=(RegistryKey first, RegistryKey second)
        {
            return !first.Equals(second);
        }

        [Pure]
        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(keyString);
        }

        [Pure]
        public bool IsValid()
        {
            return IdentifierRules.IdentifierIsValid(keyString);
        }

        [Pure]
        public void Validate()
        {
            if (!IsValid())
            {
                throw new ArgumentException(
                    RalsavelBaseException.GetMessage(RalsavelBaseException.InvalidRegistryKey));
            }
        }

        public override bool Equals(object obj)
        {
            // Accepts either another key or a plain string with the same text.
            if (obj is RegistryKey)
                return Equals((RegistryKey)obj);

            var other = obj as string;
            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            // Hashing the string itself stays consistent with the ordinal equality.
            return keyString == null ? 0 : keyString.GetHashCode();
        }

        public override string ToString()
        {
            return keyString ?? string.Empty;
        }

        [Pure]
        public bool Equals(RegistryKey other)
        {
            return string.Equals(keyString, other.keyString, StringComparison.Ordinal);
        }

        [Pure]
        public bool Equals(string other)
        {
            return string.Equals(keyString, other, StringComparison.Ordinal);
        }
    }
}
