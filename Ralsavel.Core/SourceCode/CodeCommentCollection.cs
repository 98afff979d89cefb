/*
 * Holds CodeComment objects in a UniqueObjectCollection. Add overloads build plain or roll-back
 * comments from strings, and lookups test each stored comment against a source string at a given
 * position. Plain comments come from the (value) and (value, exceptionComment) overloads; an int
 * rollBackLength argument selects CodeRollBackComment instead.
 */
namespace Ralsavel.Core.SourceCode
{
    using System.Collections.Generic;

    using Ralsavel.ObjectModel;

    /// <summary>
    /// Do not use nulls to get or/and add comments!
    /// </summary>
    public sealed class CodeCommentCollection : UniqueObjectCollection<CodeComment>
    {
        public CodeCommentCollection()
            :
            base(null, false, false)
        {
        }

        public void Add(string value)
        {
            this.Add(new CodeComment(value));
        }

        public void Add(string value, string exceptionComment)
        {
            this.Add(CodeComment.Create(value, exceptionComment));
        }

        public void Add(string value, CodeComment exceptionComment)
        {
            this.Add(new CodeComment(value, exceptionComment));
        }

        public void Add(string value, int rollBackLength)
        {
            this.Add(new CodeRollBackComment(value, rollBackLength));
        }

        public void Add(string value, int rollBackLength, string exceptionComment)
        {
            this.Add(CodeRollBackComment.Create(value, rollBackLength, exceptionComment));
        }

        public void Add(string value, int rollBackLength, CodeComment exceptionComment)
        {
            this.Add(new CodeRollBackComment(value, rollBackLength, exceptionComment));
        }

        /// <summary>
        /// Returns the first comment, in enumeration order, whose EqualsWithString accepts the
        /// source at this position. It returns null when none does or the source is null.
        /// </summary>
        public CodeComment FindComment(
            string sourceString,
            int position = 0,
            CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            if (sourceString == null)
            {
                return null;
            }

            foreach (var comment in this)
            {
                if (comment.EqualsWithString(sourceString, position, equalsType))
                {
                    return comment;
                }
            }

            return null;
        }

        /// <summary>
        /// Same test as FindComment, but it collects every match. A null source or no match gives
        /// an empty array, never null. The list is sized to Count because there can be no more
        /// matches than stored comments.
        /// </summary>
        public CodeComment[] FindComments(
            string sourceString,
            int position = 0,
            CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            if (sourceString == null)
            {
                return new CodeComment[0];
            }

            var list = new List<CodeComment>(this.Count);
            foreach (var comment in this)
            {
                if (comment.EqualsWithString(sourceString, position, equalsType))
                {
                    list.Add(comment);
                }
            }

            return list.ToArray();
        }
    }
}
