/*
 * Describes one comment marker and tests whether it occurs at a given position of a source string.
 * A marker may carry an exception marker: a match is cancelled when the exception also matches at
 * the same position. Example: "//" with exception "///" matches "// x" but not "/// x". Equality
 * and hashing use only Value, so markers that differ only in their exception count as equal.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public class CodeComment
    {
        // private & protected methods
        protected virtual bool equalsWithString(string sourceString, int position, CodeCommentEqualsType equalsType)
        {
            switch (equalsType)
            {
                // Normal is an exact ordinal match of Length chars at the position; Wide1 is the
                // same match ignoring case.
                case CodeCommentEqualsType.Normal:
                    return String.Equals(this.Value, sourceString.SafeSubstring(position, this.Length), StringComparison.Ordinal);
                case CodeCommentEqualsType.Wide1:
                    return String.Equals(this.Value, sourceString.SafeSubstring(position, this.Length), StringComparison.OrdinalIgnoreCase);
                default:
                    throw new ArgumentException("Invalid equals type", "equalsType");
            }
        }

        // properties
        public string Value { get; private set; }
        public int Length { get { return this.Value.Length; } }
        public CodeComment ExceptionComment { get; private set; }

        // constructor
        public CodeComment(string value, CodeComment exceptionComment = null)
        {
            this.Value = value;
            this.ExceptionComment = exceptionComment;
        }

        // public methods
        public bool EqualsWithString(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            bool containsSomeComment = this.equalsWithString(sourceString, position, equalsType);
            // The exception is tested with the same equalsType and through this same method, so it
            // may have an exception of its own.
            if (containsSomeComment)
            {
                // if there's no exception comment, we must return true
                if (this.ExceptionComment == null)
                    return true;
                // otherwise we must return what exception comment has
                return !this.ExceptionComment.EqualsWithString(sourceString, position, equalsType);
            }
            // if there is no comment, return false
            return false;
        }

        /// <summary>
        /// A null exceptionComment attaches no exception marker.
        /// </summary>
        public static CodeComment Create(string value, string exceptionComment = default(string))
        {
            if (exceptionComment == default(string))
                return new CodeComment(value);
            else
                return new CodeComment(value, new CodeComment(exceptionComment));
        }
        public static bool StartsWith(string sourceString, int position, string comment)
        {
            // Unlike EqualsWithString, this ignores exception markers and is always
            // case-sensitive.
            return sourceString.SafeSubstring(position, comment.Length) == comment;
        }

        // overriden methods
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var comment = obj as CodeComment;
            if (comment == null) return false;
            // ExceptionComment is not compared here. CodeRollBackComment overrides this method to
            // compare RollBackLength as well.
            return String.Equals(this.Value, comment.Value, StringComparison.Ordinal);
        }
        public override int GetHashCode()
        {
            return this.Value.GetHashCode();
        }
        public override string ToString()
        {
            return this.Value.ToString();
        }

    }
}
