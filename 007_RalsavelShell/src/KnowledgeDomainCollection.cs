/*
 * Keeps each knowledge domain's Environment in step with its membership: inserted domains receive
 * the collection's environment, and removed or cleared ones get null. All three overrides hold the
 * SyncRoot lock while they do this. Add(name, description, metadata) builds a domain with the same
 * environment and inserts it through InsertItem.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
    public sealed class KnowledgeDomainCollection : KnowledgeCollection<KnowledgeDomain>
    {
        public void Add(string name, string description, ShellMetadata metadata = null)
        {
            var knowledgeDomain = new KnowledgeDomain(this.Environment, name, description, metadata);

            this.Add(knowledgeDomain);
        }



        #region KnowledgeCollection<KnowledgeDomain>
        /// <summary>
        /// Environments are detached before the base clear, while the domains can still be
        /// enumerated.
        /// </summary>
        protected override void ClearItems()
        {
            lock (this.SyncRoot)
            {
                foreach (var knowledgeDomain in this)
                {
                    knowledgeDomain.Environment = null;
                }

                base.ClearItems();
            }
        }

        protected override void InsertItem(int index, KnowledgeDomain item)
        {
            lock (this.SyncRoot)
            {
                base.InsertItem(index, item);

                item.Environment = this.Environment;
            }
        }

        protected override void RemoveItem(int index)
        {
            lock (this.SyncRoot)
            {
                // The item is fetched before base removal, because afterwards the index no longer
                // points to it.
                var item = this[index];
                item.Environment = null;

                base.RemoveItem(index);
            }
        }
        #endregion
    }
}
