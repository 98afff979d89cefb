/*
 * Describes a window into a source string by start index and length. Both values are range-checked
 * through Convert<int>.Exceeds against the source length taken at construction. ToString cuts the
 * window out of the source, and IsFullCover tells whether the window spans the whole string.
 * Equality compares the source text and both numbers.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeScopeSubstring : ICodeContainer
    {
        // private fields
        private int startIndex, length;

        // private methods
        private void checkStartIndex(int value)
        {
            // The start index is checked against 0 and FullLength - 1, one less than the upper
            // bound used for Length.
            if (Convert<int>.Exceeds(ref value, 0, this.FullLength - 1))
                throw new ArgumentException("The index can't be exceeded.", "startIndex");
        }
        private void checkLength(int value)
        {
            // The length is checked against FullLength, so a window may span the whole source.
            if (Convert<int>.Exceeds(ref value, 0, this.FullLength))
                throw new ArgumentException("The length can't be exceeded.", "length");
        }

        // public properties
        public int FullLength { get; private set; }
        public string SourceString { get; private set; }

        public int StartIndex
        {
            get { return this.startIndex; }
            set
            {
                this.checkStartIndex(value);
                this.startIndex = value;
            }
        }
        public int Length
        {
            get { return this.length; }
            set
            {
                this.checkLength(value);
                this.length = value;
            }
        }

        public bool IsFullCover { get { return this.StartIndex == 0 && this.Length == this.SourceString.Length; } }

        // constructor
        public CodeScopeSubstring(string source, int startIndex, int length)
        {
            this.SourceString = source;
            // FullLength is captured once, and SourceString has no public setter, so both stay
            // tied to the string given here.
            this.FullLength = source.Length;
            this.Set(startIndex, length);
        }
        public CodeScopeSubstring(string source) :
            this(source, 0, source.Length)
        {
        }

        // public methods
        public void Set(int startIndex, int length)
        {
            // Both values are checked before either is stored, so a Set that throws leaves the
            // window unchanged.
            this.checkStartIndex(startIndex);
            this.checkLength(length);
            int fullLength = this.FullLength;
            Convert<int>.Exceeds(ref startIndex, 0, fullLength);
            Convert<int>.Exceeds(ref length, 0, fullLength);
            this.startIndex = startIndex;
            this.length = length;
        }

        public override string ToString()
        {
            // Start and length are checked separately, so if start + length passes the end of the
            // source, Substring throws ArgumentOutOfRangeException.
            return this.SourceString.Substring(this.StartIndex, this.Length);
        }
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var scope = obj as CodeScopeSubstring;
            if (scope == null) return false;
            return (this.SourceString == scope.SourceString && this.StartIndex == scope.StartIndex && this.Length == scope.Length);
        }
        public override int GetHashCode()
        {
            return this.SourceString.GetHashCode() ^ this.StartIndex ^ this.Length;
        }
    }
}
