/*
 * Holds knowledge references keyed by the referenced Knowledge object. A key that is null, or
 * whose name is null or empty, is rejected with FreezingException. The base is given a null
 * referenced knowledge, so CreateItem builds each reference from the knowledge passed to it,
 * together with this collection's access provider.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferenceCollection
		: KnowledgeReferencedItemCollection<Knowledge, KnowledgeReference>
	{
		internal KnowledgeReferenceCollection(FreezingAccessProvider accessProvider)
			: base(accessProvider, null)
		{
		}

		protected override void CheckKey(Knowledge key)
		{
			if (key == null)
				throw new FreezingException("KnowledgeReferenceCollection cannot contain item with null key.");

			// The name is read once, so the null check and the empty check test the same value.
			string keyName = key.Name;

			if (keyName == null)
				throw new FreezingException("KnowledgeReferenceCollection cannot contain items with null names.");

			if (keyName.Length == 0)
				throw new FreezingException("KnowledgeReferenceCollection cannot contain items with empty names.");
		}

		protected override Knowledge GetKeyForItem(KnowledgeReference item)
		{
			return item.Knowledge;
		}

		protected override KnowledgeReference CreateItem(Knowledge key, Knowledge referencedKnowledge)
		{
			KnowledgeReference reference = new KnowledgeReference(this.AccessProvider, referencedKnowledge);
			return reference;
		}
	}
}
