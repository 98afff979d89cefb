/*
 * Holds referenced triggers keyed by the Trigger object itself. Only a null key is rejected, with
 * FreezingException. Unlike the property collection, CreateItem builds each entry from the trigger
 * alone.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencedTriggerCollection
		: KnowledgeReferencedItemCollection<Trigger, KnowledgeReferencedTrigger>
	{
		internal KnowledgeReferencedTriggerCollection(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge)
			: base(accessProvider, referencedKnowledge)
		{
		}

		protected override void CheckKey(Trigger key)
		{
			if (key == null)
				throw new FreezingException("KnowledgeReferencedTriggerCollection cannot contain item with null key.");
		}

		/// <summary>
		/// The item's Trigger is its key, so a lookup goes by the Trigger object rather than by a
		/// name.
		/// </summary>
		protected override Trigger GetKeyForItem(KnowledgeReferencedTrigger item)
		{
			return item.Trigger;
		}

		protected override KnowledgeReferencedTrigger CreateItem(
			Trigger key, Knowledge referencedKnowledge)
		{
			return new KnowledgeReferencedTrigger(key);
		}
	}
}
