/*
 * Pins the referenced-item collection base to object keys and object items, and makes both key
 * lookup and item creation throw NotSupportedException.
 */
using System;
using Ralsavel.Core.Models;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	internal abstract class KnowledgeReferencedItemCollectionContract : KnowledgeReferencedItemCollection<object, object>
	{
		protected KnowledgeReferencedItemCollectionContract(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge) : base(accessProvider, referencedKnowledge)
		{
		}

		/// <summary>
		/// Any base-class call that needs an item's key fails here, just as CreateItem below does
		/// for new items.
		/// </summary>
		protected override object GetKeyForItem(object item)
		{
			throw new NotSupportedException();
		}

		protected override object CreateItem(object key, Knowledge referencedKnowledge)
		{
			throw new NotSupportedException();
		}
	}
}
