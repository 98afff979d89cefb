using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsavel.Core.SourceCode
{
    /// <summary>
    /// A named set of variables keyed by name. Adding a name that is already present replaces the
    /// older entry.
    /// </summary>
    public class CodeVarCollection : KeyedCollection<string, CodeVar>
    {
        // protected properties
        protected CodeVarComparer VarComparer { get; private set; }

        // public properties
        public string Name { get; private set; }

        // public methods
        public CodeVar Get(string name)
        {
            // Matches names as the comparer does, so the first entry with that name is returned.
            return this.FirstOrDefault((item) => CodeVarComparer.Compare(name, item.Name, this.VarComparer));
        }

        public void Add(string name, int index, string varPrefix)
        {
            this.Add(new CodeVar(name, index, varPrefix));
        }
        public void AddRange(IEnumerable<CodeVar> items)
        {
            foreach (var item in items)
                this.Add(item);
        }
        public void AddRange(params CodeVar[] items)
        {
            this.AddRange(items.ToList());
        }

        // protected methods
        protected override string GetKeyForItem(CodeVar item)
        {
            return item.Name;
        }

        protected override void InsertItem(int index, CodeVar item)
        {
            // Removing the old entry first avoids the duplicate-key exception. The new item is
            // then inserted at the requested position, adjusted for the removal.
            if (this.Contains(item.Name))
            {
                int oldIndex = this.IndexOf(this[item.Name]);
                this.RemoveAt(oldIndex);
                if (oldIndex < index)
                    index--;
            }
            base.InsertItem(index, item);
        }
        protected override void SetItem(int index, CodeVar item)
        {
            // When an item is renamed to a name another item already uses, that other item is
            // dropped.
            if (this[index].Name != item.Name && this.Contains(item.Name))
            {
                int oldIndex = this.IndexOf(this[item.Name]);
                this.RemoveAt(oldIndex);
                if (oldIndex < index)
                    index--;
            }
            base.SetItem(index, item);
        }
    }
}
