/*
 * Equality comparer for VariableVersion that uses object identity. Equals is ReferenceEquals and
 * the hash is RuntimeHelpers.GetHashCode, so any overrides of Equals or GetHashCode on
 * VariableVersion are ignored.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    public sealed class VariableVersionReferenceComparer : Singleton<VariableVersionReferenceComparer>, IEqualityComparer<VariableVersion>
    {
        private VariableVersionReferenceComparer() { }

        public bool Equals(VariableVersion x, VariableVersion y)
        {
            return (ReferenceEquals(x, y));
        }

        public int GetHashCode(VariableVersion obj)
        {
            return (RuntimeHelpers.GetHashCode(obj));
        }
    }
}
