/*
 * Region of the source covered by one comment, tied to the marker T that opened it; CodeChecker
 * uses CodeComment or CodeMultiLineComment for T. A comment is required: both construct and the
 * Comment setter reject null. Every setter goes through CodeRegion's read-only check.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeCommentRegion<T> : CodeRegion
    {
        // private fields
        private T comment;

        // private methods
        private void construct(T comment)
        {
            if (comment == null)
                throw new ArgumentNullException("comment");
            this.Comment = comment;
        }

        // public properties
        public T Comment
        {
            get { return this.comment; }
            set
            {
                this.CheckReadOnly();
                if (value == null)
                    throw new ArgumentNullException("comment");
                this.comment = value;
            }
        }

        // public methods
        public void Setup(T comment, int regionStart, int regionEnd)
        {
            this.CheckReadOnly();
            // Comment is set before the span, so a null comment throws before RegionStart and
            // RegionEnd change.
            this.Comment = comment;
            this.Setup(regionStart, regionEnd);
        }
        public void Setup(T comment, int regionIndex)
        {
            this.CheckReadOnly();
            this.Comment = comment;
            this.Setup(regionIndex);
        }
        public void Setup(CodeCommentRegion<T> region)
        {
            this.CheckReadOnly();
            this.Setup(region.Comment, region.RegionStart, region.RegionEnd);
        }

        protected override CodeRegion asReadOnly()
        {
            // Returns a read-only CodeCommentRegion<T> built from this one, so the cast in
            // CodeRegionCollection<T>.AsReadOnly yields a T.
            return new CodeCommentRegion<T>(this, true);
        }
    }
}
