/*
 * Holds the regions that one CodeChecker pass records, split into four collections: scopes,
 * quotes, single-line comments and multi-line comments. It answers which of those regions contain
 * a given position. GetRegions queries the collections in a fixed order and tags every hit with
 * its CodeRegionType, and GetRegion takes the last hit in that order. IsReadOnly is checked only
 * by Clear.
 */
using System.Runtime.CompilerServices;
using System.Linq;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode
{
    public class CodeCheckerRegions
    {
        // private methods
        private void construct(IEnumerable<CodeScopeRegion> scopes, IEnumerable<CodeScopeRegion> quotes,
            IEnumerable<CodeCommentRegion<CodeComment>> singleLineComments,
            IEnumerable<CodeCommentRegion<CodeMultiLineComment>> multiLineComments,
            bool isReadOnly)
        {
            // Fresh collections are always created. The copy constructor therefore shares the
            // region objects with its source but not the collections that hold them.
            this.Scopes = new CodeRegionCollection<CodeScopeRegion>();
            this.Quotes = new CodeRegionCollection<CodeScopeRegion>();
            this.SingleLineComments = new CodeRegionCollection<CodeCommentRegion<CodeComment>>();
            this.MultiLineComments = new CodeRegionCollection<CodeCommentRegion<CodeMultiLineComment>>();
            // A null sequence leaves its collection empty; the parameterless constructor passes
            // four nulls.
            if (scopes != null)
                foreach (var item in scopes) this.Scopes.Add(item);
            if (quotes != null)
                foreach (var item in quotes) this.Quotes.Add(item);
            if (singleLineComments != null)
                foreach (var item in singleLineComments) this.SingleLineComments.Add(item);
            if (multiLineComments != null)
                foreach (var item in multiLineComments) this.MultiLineComments.Add(item);
            this.IsReadOnly = isReadOnly;
        }
        /// <summary>
        /// Wraps each region in a CodeRegionSearchResult tagged with the given type and appends it,
        /// keeping the order of the array.
        /// </summary>
        private static void getRegionsAddToResults(List<CodeRegionSearchResult> results, CodeRegion[] items, CodeRegionType regionType)
        {
            var itemsList = items.ToList();
            itemsList.ForEach((item) => results.Add(new CodeRegionSearchResult(item, regionType)));
        }

        // protected properties & methods
        protected bool IsInitializing { get; set; }
        protected void CheckReadOnly()
        {
            if (this.IsReadOnly)
                throw CodeCheckerException.CreateReadOnlyException(this);
        }

        // public properties
        public bool IsReadOnly { get; private set; }
        public CodeRegionCollection<CodeScopeRegion> Scopes { get; private set; }
        public CodeRegionCollection<CodeScopeRegion> Quotes { get; private set; }
        public CodeRegionCollection<CodeCommentRegion<CodeComment>> SingleLineComments { get; private set; }
        public CodeRegionCollection<CodeCommentRegion<CodeMultiLineComment>> MultiLineComments { get; private set; }
        /// <summary>
        /// Count adds up the sizes of all four collections.
        /// </summary>
        public int Count { get { return this.Scopes.Count + this.Quotes.Count + this.SingleLineComments.Count + this.MultiLineComments.Count; } }

        // constructors
        public CodeCheckerRegions(bool isReadOnly = false)
        {
            this.construct(null, null, null, null, isReadOnly);
        }
        public CodeCheckerRegions(CodeCheckerRegions regions, bool isReadOnly = false)
        {
            this.construct(regions.Scopes, regions.Quotes, regions.SingleLineComments, regions.MultiLineComments, isReadOnly);
        }

        // public methods
        public CodeRegionSearchResult GetRegion(int position)
        {
            // GetRegions adds scope hits first and multi-line comment hits last, so the last
            // element comes from the latest group in that order, not from the innermost region.
            // Example: a position inside a quote that lies inside a scope yields [scope, quote],
            // and the quote is returned.
            var results = this.GetRegions(position);
            // When nothing matches, a result with RegionType None and a null Region comes back, so
            // IsFound is false; the method never returns null.
            if (results.Length == 0)
                return new CodeRegionSearchResult();
            else
                return results[results.Length - 1];
        }
        public CodeRegionSearchResult[] GetRegions(int position)
        {
            var returnValue = new List<CodeRegionSearchResult>();
            // Keep this order, because GetRegion picks the last hit and depends on it.
            CodeCheckerRegions.getRegionsAddToResults(returnValue, this.Scopes.GetRegions(position), CodeRegionType.Scope);
            CodeCheckerRegions.getRegionsAddToResults(returnValue, this.Quotes.GetRegions(position), CodeRegionType.Quote);
            CodeCheckerRegions.getRegionsAddToResults(returnValue, this.SingleLineComments.GetRegions(position), CodeRegionType.SingleLineComment);
            CodeCheckerRegions.getRegionsAddToResults(returnValue, this.MultiLineComments.GetRegions(position), CodeRegionType.MultiLineComment);
            return returnValue.ToArray();
        }
        public void Clear()
        {
            // Throws through CheckReadOnly when IsReadOnly is set; no other member of this class
            // checks the flag.
            this.CheckReadOnly();
            this.Scopes.Clear();
            this.Quotes.Clear();
            this.SingleLineComments.Clear();
            this.MultiLineComments.Clear();
        }
    }
}
