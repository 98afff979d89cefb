/*
 * Keyed collection of knowledge items addressed by Name; it runs Check on every item and Reset on
 * the items that implement IResettable.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell
{
    public abstract class KnowledgeCollection<T> : ObjectKeyedCollection<string, T>, IResettable where T : Knowledge
    {
        internal void Check()
        {
            foreach (var knowledge in this)
                knowledge.Check();
        }

        public void Reset()
        {
            foreach (var knowledge in this)
            {
                var resettable = knowledge as IResettable;
                if (resettable != null)
                    resettable.Reset();
            }
        }

        protected override string GetKeyForItem(T item)
        {
            return item.Name;
        }

        protected override void SetItem(int index, T item)
        {
            // Replacing an item by index is not supported, so an item's key cannot change through
            // SetItem.
            throw new NotSupportedException();
        }
    }
}
