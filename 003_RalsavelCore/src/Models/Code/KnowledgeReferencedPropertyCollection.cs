/*
 * Holds referenced properties keyed by property name, and rejects a null or empty name with
 * FreezingException. The referenced knowledge given to the constructor goes to the base.
 * CreateItem pairs each name with a referenced knowledge to build a property.
 */
using System;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencedPropertyCollection
		: KnowledgeReferencedItemCollection<string, KnowledgeReferencedProperty>
	{
		internal KnowledgeReferencedPropertyCollection(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge)
			: base(accessProvider, referencedKnowledge)
		{
		}

		protected override void CheckKey(string key)
		{
			if (key == null)
				throw new FreezingException("KnowledgeReferencedPropertyCollection cannot contain item with null keys.");

			// An empty string is refused as well as null, while a one-character name such as "x"
			// passes.
			if (key.Length == 0)
				throw new FreezingException("KnowledgeReferencedPropertyCollection cannot contain item with empty keys.");
		}

		protected override string GetKeyForItem(KnowledgeReferencedProperty item)
		{
			return item.PropertyName;
		}

		protected override KnowledgeReferencedProperty CreateItem(
			string key, Knowledge referencedKnowledge)
		{
			return new KnowledgeReferencedProperty(key, referencedKnowledge);
		}
	}
}
