/*
 * Names a resource through a mutable string. Equality is ordinal and case-sensitive. IsCoincident
 * treats the mask as a regular expression.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Resources
{
    public sealed class Identifier : IEquatable<Identifier>
    {
        private string name;
        public string Name
        {
            get { return name; }
            // Equality and the hash both follow the name, so renaming an identifier held in a
            // hashed collection changes where it would be looked up.
            set { name = value; }
        }

        public Identifier(string name)
        {
            Name = name;
        }

        public bool IsCoincident(string mask)
        {
            // A null name or mask yields false instead of throwing.
            return IdentifierRules.IdentifierCorrespondsToPattern(name, mask);
        }
    
        public override String ToString()
        {
            // Returns null when the name is null.
            return name;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as Identifier);
        }

        public override int GetHashCode()
        {
            return name == null ? 0 : name.GetHashCode();
        }

        public bool Equals(Identifier obj)
        {
            return !ReferenceEquals(obj, null) &&
                   string.Equals(name, obj.name, StringComparison.Ordinal);
        }
    }
}
