/*
 * Links one referenced knowledge item with collections of its referring properties and triggers.
 * Both collections are built from the same FreezingAccessProvider, which the constructor receives
 * from its caller. The getters promise non-null results through Code Contracts postconditions.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models.MetaData;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReference
	{
		private readonly Knowledge knowledge;
		private readonly KnowledgeReferencedPropertyCollection properties;
		private readonly KnowledgeReferencedTriggerCollection triggers;

		public Knowledge Knowledge
		{
			get
			{
				Contract.Ensures(Contract.Result<Knowledge>() != null);

				return this.knowledge;
			}
		}

		public KnowledgeReferencedPropertyCollection Properties
		{
			get
			{
				Contract.Ensures(Contract.Result<KnowledgeReferencedPropertyCollection>() != null);

				return this.properties;
			}
		}

		public KnowledgeReferencedTriggerCollection Triggers
		{
			get
			{
				Contract.Ensures(Contract.Result<KnowledgeReferencedTriggerCollection>() != null);

				return this.triggers;
			}
		}

		/// <summary>
		/// Internal constructor; both inputs must be non-null, and the referenced knowledge is
		/// handed to both collections.
		/// </summary>
		internal KnowledgeReference(FreezingAccessProvider accessProvider, Knowledge referencedKnowledge)
		{
			Contract.Requires(accessProvider != null);
			Contract.Requires(referencedKnowledge != null);

			this.knowledge = referencedKnowledge;
			this.properties = new KnowledgeReferencedPropertyCollection(accessProvider, referencedKnowledge);
			this.triggers = new KnowledgeReferencedTriggerCollection(accessProvider, referencedKnowledge);
		}

		internal void Remove(string name)
		{
			Contract.Requires(name != null);
			Contract.Assert(!string.IsNullOrEmpty(name));
		}

		internal void Rename(string oldName, string newName)
		{
			Contract.Requires(oldName != null);
			Contract.Requires(newName != null);
		}
	}
}
