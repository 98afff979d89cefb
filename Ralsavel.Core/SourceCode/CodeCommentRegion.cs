/*
 * Extends CodeRegion with a non-null comment of any type T attached to a start-end range. Every
 * constructor routes the comment through construct. The Setup overloads set the comment before the
 * range, so the setter's CheckReadOnly call runs before any base Setup call.
 */
namespace Ralsavel.Core.SourceCode
{
    using System;

    public sealed class CodeCommentRegion<T> : CodeRegion
    {
        private T comment;

        private void construct(T comment)
        {
            // блокируем инициализацию, чтобы не вызывать CheckReadOnly внутри

            this.IsInitializing = true;
            this.Comment = comment;

            this.IsInitializing = false;
        }

        public T Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.CheckReadOnly();

                // ReferenceEquals works on an unconstrained T: null references and empty nullables
                // are rejected, while non-nullable value types always pass.
                if (object.ReferenceEquals(value, null))
                {
                    throw new ArgumentNullException("Comment");
                }

                this.comment = value;
            }
        }

        #region .ctor

        public CodeCommentRegion(T comment, int regionStart, int regionEnd, bool isReadOnly = false)
            :
            base(regionStart, regionEnd, isReadOnly)
        {
            this.construct(comment);
        }

        public CodeCommentRegion(T comment, int regionIndex, bool isReadOnly = false)
            :
            this(comment, regionIndex, regionIndex, isReadOnly)
        {
        }

        public CodeCommentRegion(CodeRegion region, bool isReadOnly = false)
            :
            base(region, isReadOnly)
        {
            // The region is cast to CodeCommentRegion<T>, so passing a plain CodeRegion, or one
            // with another T, throws InvalidCastException.
            this.construct(((CodeCommentRegion<T>)region).Comment);
        }

        #endregion

        public void Setup(T comment, int regionStart, int regionEnd)
        {
            this.Comment = comment;
            base.Setup(regionStart, regionEnd);
        }

        public void Setup(T comment, int regionIndex)
        {
            this.Comment = comment;
            this.Setup(regionIndex);
        }

        public void Setup(CodeCommentRegion<T> region)
        {
            if (region == null)
            {
                throw new ArgumentNullException("region");
            }

            this.Setup(
                comment: region.Comment,
                regionStart: region.RegionStart,
                regionEnd: region.RegionEnd);
        }

        protected override CodeRegion asReadOnly()
        {
            // Read-only copy built through the copy constructor, keeping this region's comment.
            return new CodeCommentRegion<T>(this, isReadOnly: true);
        }
    }
}
