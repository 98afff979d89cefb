/*
 * Comment marker that also carries a RollBackLength. Matching is inherited unchanged from
 * CodeComment; the length only takes part in Equals and GetHashCode.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeRollBackComment : CodeComment
    {
        // public properties
        public int RollBackLength { get; private set; }

        // constructors
        public CodeRollBackComment(string value, int rollBackLength, CodeComment exceptionComment = null)
            : base(value, exceptionComment)
        {
            // A negative length throws ArgumentOutOfRangeException; zero is allowed.
            if (rollBackLength < 0)
                throw new ArgumentOutOfRangeException("rollBackLength");
            this.RollBackLength = rollBackLength;
        }

        public static CodeRollBackComment Create(string value, int rollBackLength, string exceptionComment = default(string))
        {
            if (exceptionComment == default(string))
                return new CodeRollBackComment(value, rollBackLength);
            else
                return new CodeRollBackComment(value, rollBackLength, new CodeComment(exceptionComment));
        }

        // overriden methods
        public override bool Equals(object obj)
        {
            var returnValue = base.Equals(obj);
            if (returnValue == false)
                return false;
            var rollBackComment = obj as CodeRollBackComment;
            if (rollBackComment == null) return false;
            return (this.RollBackLength == rollBackComment.RollBackLength);
        }
        public override int GetHashCode()
        {
            // The length is XORed into the base hash, so markers that differ only in
            // RollBackLength usually hash differently.
            return base.GetHashCode() ^ this.RollBackLength;
        }
    }
}
