/*
 * Records one property name together with a read-only view of the string reference collection that
 * this property holds on the referenced knowledge.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencedProperty
	{
		private readonly string propertyName;
		private readonly ReadOnlyCollection<string> readOnlyReferencedCollection;

		public string PropertyName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);

				return this.propertyName;
			}
		}

		public ReadOnlyCollection<string> ReferencedCollection
		{
			get
			{
				Contract.Ensures(Contract.Result<ReadOnlyCollection<string>>() != null);
				return this.readOnlyReferencedCollection;
			}
		}

		internal KnowledgeReferencedProperty(
			string propertyName, Knowledge referencedKnowledge)
		{
			Contract.Requires(propertyName != null);
			Contract.Requires(referencedKnowledge != null);

			this.propertyName = propertyName;
			// The property is found by name through GetObjectInfo, and ReadOnlyCollection wraps
			// the collection instead of copying it, so later changes to it show through
			// ReferencedCollection.
			this.readOnlyReferencedCollection = new ReadOnlyCollection<string>(referencedKnowledge.GetObjectInfo().GetProperty<StringReferenceCollection>(propertyName));
		}

		internal void Remove(string name)
		{
			Contract.Requires(name != null);
		}

		internal void Rename(string oldName, string newName)
		{
			Contract.Requires(oldName != null);
			Contract.Requires(newName != null);
		}
	}
}
