/*
 * Value-type wrapper around a key string that is created implicitly from any string. Equality
 * treats null and "" alike, and validity checks are delegated to ObjectRegistryRules.
 */
using System;
using System.Security.Policy;
using System.Security;
using System.Security.Permissions;
using Ralsavel.Shared.Rules;


namespace Ralsavel.ObjectModel
{
    [Serializable()]
    public struct RegistryKey : IEquatable<RegistryKey>, IEquatable<string>
    {
        /// <summary>
        /// May be null, as in default(RegistryKey).
        /// </summary>
        readonly string keyString;

        private RegistryKey(string key)
        {
            this.keyString = key;
        }


        public static implicit operator RegistryKey(string key)
        {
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


        public bool IsEmpty()
        {
            return string.IsNullOrEmpty(keyString);
        }

        public bool IsValid()
        {
            return ObjectRegistryRules.KeyIsValid(keyString);
        }
        public void Validate()
        {
            ObjectRegistryRules.ValidateKey(keyString);
        }

        /// <summary>
        /// Accepts both a RegistryKey and a plain string, so key.Equals("abc") compares as if "abc"
        /// had been converted to a key. Any other type is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is RegistryKey))
            {
                if (!(obj is string))
                {
                    return false;
                }

                return this.Equals((string)obj);
            }

            return this.Equals((RegistryKey)obj);
        }

        public override int GetHashCode()
        {
            if (keyString == null)
            {
                return 0;
            }

            return keyString.GetHashCode();
        }

        public override string ToString()
        {
            // Validation runs first, so a key that ObjectRegistryRules.ValidateKey rejects throws
            // here instead of being returned as text.
            Validate();
            return this.keyString;
        }


        #region IEquatable<RegistryKey> Members

        public bool Equals(RegistryKey other)
        {
            // Two empty keys are equal even when one holds null and the other "", so
            // default(RegistryKey) == "" is true. Otherwise the strings are compared ordinally and
            // case-sensitively.
            return (this.IsEmpty() && other.IsEmpty()) || this.keyString == other.keyString;
        }

        #endregion
        #region IEquatable<string> Members

        public bool Equals(string other)
        {
            return this.Equals((RegistryKey)other);
        }

        #endregion
    }
}
