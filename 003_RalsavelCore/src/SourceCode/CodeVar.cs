/*
 * Records one variable: its name, an index and the prefix it is written with. ToString joins
 * prefix and name, so name "x" with prefix "$" gives "$x". Equality needs all three to match, with
 * names and prefixes compared ordinally.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeVar
    {
        // public properties
        public string Name { get; private set; }
        public int Index { get; private set; }
        public string VarPrefix { get; private set; }

        // constructors
        public CodeVar(string name, int index, string varPrefix)
        {
            this.Name = name;
            this.Index = index;
            this.VarPrefix = varPrefix;
        }

        // overriden methods
        public override string ToString()
        {
            return this.VarPrefix + this.Name;
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var nObj = obj as CodeVar;
            if (nObj == null) return false;
            return
                String.Equals(this.Name, nObj.Name, StringComparison.Ordinal) &&
                String.Equals(this.VarPrefix, nObj.VarPrefix, StringComparison.Ordinal) &&
                this.Index == nObj.Index;
        }
        public override int GetHashCode()
        {
            // Throws NullReferenceException if Name or VarPrefix is null, although Equals accepts
            // nulls.
            return this.Name.GetHashCode() ^ this.Index ^ this.VarPrefix.GetHashCode();
        }
    }
}
