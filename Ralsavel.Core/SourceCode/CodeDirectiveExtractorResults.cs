/*
 * Holds the values an extraction found and the source it ran on; Success means at least one value
 * was found. A null value list maps to one shared empty read-only collection, built once in the
 * static constructor. Any other list is copied with ToList into a new read-only wrapper, so later
 * changes to the caller's list don't show through.
 */
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeDirectiveExtractorResults : ICodeContainer
    {
        // private fields
        private static ReadOnlyCollection<string> emptyCollection;

        // public properties
        public ReadOnlyCollection<string> Values { get; private set; }
        public string SourceString { get; private set; }

        public bool Success { get { return this.Values.Count >= 1; } }

        // constructors
        public CodeDirectiveExtractorResults(string sourceString, IEnumerable<string> values = null)
        {
            this.SourceString = sourceString;
            this.Values = values == null ? CodeDirectiveExtractorResults.emptyCollection : new ReadOnlyCollection<string>(values.ToList());
        }

        // static constructor
        static CodeDirectiveExtractorResults()
        {
            CodeDirectiveExtractorResults.emptyCollection = new ReadOnlyCollection<string>(new List<string>());
        }
    }
}
