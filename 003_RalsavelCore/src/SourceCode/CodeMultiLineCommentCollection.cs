/*
 * Stores block-comment marker pairs and finds the ones that match at a position under a chosen
 * compare mode. FindComment returns the first match in enumeration order or null; FindComments
 * returns all matches, possibly none.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeMultiLineCommentCollection : UniqueObjectCollection<CodeMultiLineComment>
    {
        // public methods
        public void Add(string leftScope, string rightScope)
        {
            this.Add(new CodeMultiLineComment(leftScope, rightScope));
        }

        /// <summary>
        /// Callers looking for an opening marker pass LeftScope, as CodeChecker.Check does.
        /// </summary>
        public CodeMultiLineComment FindComment(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal,
            CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            foreach (var item in this)
            {
                if (item.EqualsWithString(sourceString, position, equalsType, compareType))
                    return item;
            }
            return default(CodeMultiLineComment);
        }
        public CodeMultiLineComment[] FindComments(string sourceString, int position = 0, CodeCommentEqualsType equalsType = CodeCommentEqualsType.Normal,
            CodeScopeCompareType compareType = CodeScopeCompareType.BothScopes)
        {
            var returnValue = new TupleList<CodeMultiLineComment>();
            foreach (var item in this)
            {
                if (item.EqualsWithString(sourceString, position, equalsType, compareType))
                    returnValue.Add(item);
            }
            return returnValue.ToArray();
        }
    }
}
