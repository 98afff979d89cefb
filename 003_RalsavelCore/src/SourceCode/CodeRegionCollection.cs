/*
 * Collection of source regions with position lookup. GetRegions returns every region whose span
 * holds a position, end included, in enumeration order; GetRegion takes the last of those.
 */
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeRegionCollection<T> : UniqueObjectCollection<T>
        where T : CodeRegion
    {
        public CodeRegionCollection<T> AsReadOnly()
        {
            var returnValue = new CodeRegionCollection<T>();
            foreach (var item in this)
            {
                // Relies on each region subtype overriding asReadOnly to return its own type, as
                // CodeScopeRegion and CodeCommentRegion do.
                var readOnlyItem = item.AsReadOnly() as T;
                returnValue.Add(readOnlyItem);
            }
            return returnValue;
        }

        // regions functions
        public string[] GetSubstrings(string sourceString)
        {
            var returnValue = new TupleList<string>();
            foreach (var region in this)
                returnValue += region.GetSubstring(sourceString);
            return returnValue.ToArray();
        }

        // search methods
        public T GetRegion(int position)
        {
            var results = this.GetRegions(position);
            // Returns null when no region holds the position.
            if (results.Length == 0)
                return default(T);
            else
                return results[results.Length - 1];
        }
        public T[] GetRegions(int position)
        {
            var returnValue = new TupleList<T>();
            foreach (var region in this)
            {
                if (region.IsInsideRegion(position))
                    returnValue += region;
            }
            return returnValue.ToArray();
        }
    }
}
