/*
 * Specializes the generic knowledge-referenced collection for triggers: each item is keyed by its
 * own Trigger, null keys are rejected, and new items are built from the trigger alone.
 */
#region Using Directives

using System;

#endregion

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    public sealed class KnowledgeReferencedTriggerCollection :
        KnowledgeReferencedItemCollection<
            Trigger,
            KnowledgeReferencedTrigger
        >
    {
        internal KnowledgeReferencedTriggerCollection(
            Ralsavel.ObjectModel.FreezingAccessProvider accessProvider,
            Knowledge referencedKnowledge) :
            base(accessProvider, referencedKnowledge)
        {
        }

        protected override void CheckKey(Trigger key)
        {
            if (key == null)
            {
                throw new ArgumentNullException("key");
            }
        }

        /// <summary>
        /// The key is read back from the item itself, so an item and its Trigger always map to each
        /// other.
        /// </summary>
        protected override Trigger GetKeyForItem(KnowledgeReferencedTrigger item)
        {
            return (item.Trigger);
        }

        protected override KnowledgeReferencedTrigger CreateItem(
            Trigger key,
            Knowledge referencedKnowledge)
        {
            // The referenced knowledge argument goes unused here; only the trigger key reaches the
            // new item.
            return (new KnowledgeReferencedTrigger(key));
        }
    }
}
