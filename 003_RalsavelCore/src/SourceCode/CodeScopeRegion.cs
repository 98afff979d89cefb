/*
 * Region spanned by one scope or quote, from its opening char to its closing char, together with
 * the CodeScope that delimits it. The scope is required: construct and the Scope setter both
 * reject null. The setters go through CodeRegion's read-only check.
 */
using System;

namespace Ralsavel.Core.SourceCode
{
    public sealed partial class CodeScopeRegion : CodeRegion
    {
        // private fields
        private CodeScope scope;

        // private methods
        private void construct(CodeScope scope)
        {
            if (scope == null)
                throw new ArgumentNullException("scope");
            this.Scope = scope;
        }

        // public properties
        public CodeScope Scope
        {
            get { return this.scope; }
            set
            {
                this.CheckReadOnly();
                if (value == null)
                    throw new ArgumentNullException("scope");
                this.scope = value;
            }
        }

        // public methods
        // these methods are just a capsulation of base methods at all

        public void Setup(CodeScope scope, int regionStart, int regionEnd)
        {
            this.CheckReadOnly();
            // Scope is set before the span, so a null scope throws before the span changes.
            this.Scope = scope;
            this.Setup(regionStart, regionEnd);
        }
        public void Setup(CodeScope scope, int regionIndex)
        {
            this.CheckReadOnly();
            this.Scope = scope;
            this.Setup(regionIndex);
        }
        public void Setup(CodeScopeRegion region)
        {
            this.CheckReadOnly();
            this.Setup(region.Scope, region.RegionStart, region.RegionEnd);
        }

        protected override CodeRegion asReadOnly()
        {
            // Returns a read-only CodeScopeRegion rather than a plain CodeRegion, so the cast in
            // CodeRegionCollection<T>.AsReadOnly works for this type.
            return new CodeScopeRegion(this, true);
        }
    }
}
