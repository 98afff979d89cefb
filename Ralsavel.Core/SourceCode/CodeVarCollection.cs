/*
 * Keyed collection of CodeVar items that silently drops additions the CodeVarComparer sees as
 * duplicates. Keys come from each item's ToString, while Get searches by the Name property
 * instead.
 */
namespace Ralsavel.Core.SourceCode
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public class CodeVarCollection : KeyedCollection<string, CodeVar>
    {
        public CodeVarCollection(
            string name = null, IEnumerable<CodeVar> items = null)
            :
            base(comparer: null, dictionaryCreationThreshold: -1)
        {
            // Set before AddRange because InsertItem consults VarComparer for every item added
            // from the constructor.
            this.VarComparer = new CodeVarComparer(false);
            this.Name = name;

            if (items != null)
            {
                this.AddRange(items);
            }
        }

        protected CodeVarComparer VarComparer { get; private set; }
        public string Name { get; private set; }

        /// <summary>
        /// Linear scan using ordinal, case-sensitive string Equals on Name; returns the first match
        /// or null.
        /// </summary>
        public CodeVar Get(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException("name");
            }

            foreach (var codeVar in this)
            {
                if (codeVar.Name.Equals(name))
                {
                    return codeVar;
                }
            }

            return null;
        }

        public void Add(string name, int index, string varPrefix)
        {
            this.Add(new CodeVar(name, index, varPrefix));
        }

        public void AddRange(IEnumerable<CodeVar> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            foreach (var item in items)
            {
                this.Add(item);
            }
        }
        
        public void AddRange(params CodeVar[] items)
        {
            if (items == null)
            {
                throw new ArgumentNullException("items");
            }

            // The cast selects the IEnumerable overload rather than calling this method again.
            this.AddRange((IEnumerable<CodeVar>)items);
        }

        protected override string GetKeyForItem(CodeVar item)
        {
            return item.ToString();
        }

        protected override void InsertItem(int index, CodeVar item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // A duplicate is skipped without an exception, so Add and Insert return normally while
            // Count stays the same.
            if (this.Contains(item, this.VarComparer))
            {
                return;
            }

            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, CodeVar item)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            // Replacing an item with one the comparer sees as equal to the current item is
            // allowed. Replacing it with a copy of some other element is ignored, leaving the slot
            // unchanged.
            if (!this.VarComparer.Equals(item, this[index]) &&
                this.Contains(item, this.VarComparer))
            {
                return;
            }

            base.SetItem(index, item);
        }
    }
}
