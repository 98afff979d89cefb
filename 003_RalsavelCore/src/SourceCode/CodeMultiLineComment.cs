/*
 * Pairs the opening and closing markers of a block comment. Each marker is a CodeComment, so
 * exception markers and case-insensitive matching carry over. EqualsWithString tests one or both
 * markers at a single position. CodeChecker uses it with LeftScope to find an opening and then
 * searches for the RightScope text itself. Equality compares both markers, and ToString gives only
 * the opening marker.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeMultiLineComment
    {
        // public properties
        public CodeComment LeftScopeComment { get; private set; }
        public CodeComment RightScopeComment { get; private set; }

        /// <summary>
        /// Both properties throw NullReferenceException if the stored marker is null, since the
        /// constructor stores whatever it is given.
        /// </summary>
        public string LeftScope { get { return this.LeftScopeComment.ToString(); } }
        public string RightScope { get { return this.RightScopeComment.ToString(); } }

        // constructors
        public CodeMultiLineComment(CodeComment leftScope, CodeComment rightScope)
        {
            this.LeftScopeComment = leftScope;
            this.RightScopeComment = rightScope;
        }
        public CodeMultiLineComment(string leftScope, string rightScope) :
            this(new CodeComment(leftScope), new CodeComment(rightScope))
        {
        }

        // public methods
        public bool EqualsWithString(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal,
            CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            switch (compareType)
            {
                case CodeScopeCompareType.AnyScope:
                    return this.LeftScopeComment.EqualsWithString(sourceString, position, equalsType) || this.RightScopeComment.EqualsWithString(sourceString, position, equalsType);
                case CodeScopeCompareType.BothScopes:
                    return this.LeftScopeComment.EqualsWithString(sourceString, position, equalsType) && this.RightScopeComment.EqualsWithString(sourceString, position, equalsType);
                case CodeScopeCompareType.LeftScope:
                    return this.LeftScopeComment.EqualsWithString(sourceString, position, equalsType);
                case CodeScopeCompareType.RightScope:
                    return this.RightScopeComment.EqualsWithString(sourceString, position, equalsType);
                default:
                    throw new ArgumentException("Invalid compare type", "compareType");
            }
        }
        // we don't use polymorphism with "EqualsWithString()" because we need a different type of compare
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var multiLineComment = obj as CodeMultiLineComment;
            if (multiLineComment == null) return false;
            return (this.LeftScopeComment.Equals(multiLineComment.LeftScopeComment) && this.RightScopeComment.Equals(multiLineComment.RightScopeComment));
        }
        public override int GetHashCode()
        {
            // Swapping left and right gives the same hash, but Equals still tells the two pairs
            // apart.
            return this.LeftScopeComment.GetHashCode() ^ this.RightScopeComment.GetHashCode();
        }
        public override string ToString()
        {
            return this.LeftScopeComment.ToString();
        }
    }
}
