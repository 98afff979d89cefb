/*
 * Keeps the comment markers a checker looks for and finds which of them match at a position. The
 * Add overloads build plain or roll-back markers, optionally with an exception marker given as
 * text or as an object. The Find methods test the markers in enumeration order.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeCommentCollection : UniqueObjectCollection<CodeComment>
    {
        // public methods
        public void Add(string value)
        {
            this.Add(new CodeComment(value));
        }
        public void Add(string value, string exceptionComment)
        {
            this.Add(new CodeComment(value, new CodeComment(exceptionComment)));
        }
        public void Add(string value, CodeComment exceptionComment)
        {
            this.Add(new CodeComment(value, exceptionComment));
        }
        // rollbacked comments
        public void Add(string value, int rollBackLength)
        {
            // A default (null) exception string makes Create attach no exception marker.
            this.Add(CodeRollBackComment.Create(value, rollBackLength, default(string)));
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
        /// Returns the first match in enumeration order, or null. When markers overlap, such as "/"
        /// and "//", the one enumerated first wins.
        /// </summary>
        public CodeComment FindComment(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            foreach (var item in this)
            {
                if (item.EqualsWithString(sourceString, position, equalsType))
                    return item;
            }
            return default(CodeComment);
        }
        /// <summary>
        /// Collects every marker that matches at the position, in enumeration order; the array is
        /// empty when none match.
        /// </summary>
        public CodeComment[] FindComments(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal)
        {
            var returnValue = new TupleList<CodeComment>();
            foreach (var item in this)
            {
                if (item.EqualsWithString(sourceString, position, equalsType))
                    returnValue.Add(item);
            }
            return returnValue.ToArray();
        }
    }
}
