/*
 * Keyed set of CodeVarCollections, one per collection Name, that can flatten all their variables
 * into one sequence. Inserting a collection whose name is already present replaces the old one
 * instead of throwing. GetValues walks the collections in order and can drop later variables whose
 * prefix and name were already seen.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    public sealed class CodeVarMultipleCollections : KeyedCollection<string, CodeVarCollection>
    {
        // public methods
        public IEnumerable<CodeVar> GetValues(bool excludeDuplicates = true)
        {
            var returnValue = new TupleList<CodeVar>();
            var comparer = default(CodeVarComparer);
            // recovering
            foreach (var item in this)
            {
                foreach (var item2 in item)
                {
                    if (excludeDuplicates)
                    {
                        // The array is rebuilt for every variable, so each duplicate check costs
                        // time in proportion to the values kept so far.
                        var items = returnValue.ToArray();
                        // Index is not compared, so a variable seen at two indexes is kept once,
                        // at the first occurrence.
                        if (!items.Any((item3) => CodeVarComparer.Compare(item3.VarPrefix, item2.VarPrefix, comparer) && CodeVarComparer.Compare(item3.Name, item2.Name, comparer)))
                            returnValue += item2;
                    }
                    else
                        returnValue += item2;
                }
            }
            return returnValue.ToArray();
        }
        // overriden methods
        protected override string GetKeyForItem(CodeVarCollection item)
        {
            return item.Name;
        }
        protected override void InsertItem(int index, CodeVarCollection item)
        {
            if (this.Contains(item.Name))
            {
                // Example: with A, B, C, inserting a new B at index 3 removes the old B at 1,
                // lowers the index to 2, and the new B goes last.
                int oldIndex = this.IndexOf(this[item.Name]);
                this.Remove(item.Name);
                if (oldIndex < index)
                    index--;
            }
            base.InsertItem(index, item);
        }
        protected override void SetItem(int index, CodeVarCollection item)
        {
            // Replacing a slot with an item of the same name needs no removal. Another slot
            // holding that name is removed first, and the index is shifted when that slot came
            // earlier.
            if (this[index].Name != item.Name && this.Contains(item.Name))
            {
                int oldIndex = this.IndexOf(this[item.Name]);
                this.Remove(item.Name);
                if (oldIndex < index)
                    index--;
            }
            base.SetItem(index, item);
        }
    }
}
