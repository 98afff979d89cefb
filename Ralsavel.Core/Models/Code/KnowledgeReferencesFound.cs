/*
 * Result of a search for references to one knowledge item: a collection of KnowledgeReference
 * entries built on a FreezingAccessProvider, plus model data naming the item and its rule set. The
 * model data is excluded from serialization, so after a BinaryFormatter round trip the caller must
 * pass it back to Deserialize. Deserialize checks that the knowledge names match, attaches the
 * data and freezes all access. Rename and Remove apply the stored knowledge name to every
 * reference.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security;
using System.Security.Permissions;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencesFound
	{
		/// <summary>
		/// Not serialized, and null on a freshly deserialized instance until Deserialize sets it;
		/// the Knowledge and RuleSet getters read it without a check.
		/// </summary>
		[NonSerialized]
		private KnowledgeReferencesFoundModelData modelData;

		/// <summary>
		/// Copied at construction, so the name survives serialization and can be compared against
		/// model data supplied later.
		/// </summary>
		private readonly string knowledgeName;
		private readonly FreezingAccessProvider accessProvider;
		private readonly KnowledgeReferenceCollection references;

		public KnowledgeInsideRuleSet Knowledge
		{
			get
			{
				Contract.Ensures(Contract.Result<KnowledgeInsideRuleSet>() != null);
				return this.modelData.Knowledge;
			}
		}

		public RuleSet RuleSet
		{
			get
			{
				Contract.Ensures(Contract.Result<RuleSet>() != null);
				return this.modelData.RuleSet;
			}
		}

		public string KnowledgeName
		{
			get
			{
				Contract.Ensures(Contract.Result<string>() != null);
				return this.knowledgeName;
			}
		}

		public FreezingAccessProvider AccessProvider
		{
			get { return this.accessProvider; }
		}

		public KnowledgeReferenceCollection References
		{
			get
			{
				Contract.Ensures(Contract.Result<KnowledgeReferenceCollection>() != null);
				return this.references;
			}
		}

		public bool IsEmpty
		{
			get
			{
				// Empty exactly when the reference collection reports no entries.
				Contract.Ensures(Contract.Result<bool>() == !this.References.IsNonEmpty);
				return !this.References.IsNonEmpty;
			}
		}

		internal KnowledgeReferencesFound(KnowledgeReferencesFoundModelData modelData)
		{
			Contract.Requires(modelData != null);

			this.modelData = modelData;
			this.knowledgeName = modelData.Knowledge.Name;
			// A new provider per result, shared with the reference collection created next.
			this.accessProvider = new FreezingAccessProvider();
			this.references = new KnowledgeReferenceCollection(this.accessProvider);
		}

		public KnowledgeReferencesFoundModelData GetModelData()
		{
			Contract.Ensures(Contract.Result<KnowledgeReferencesFoundModelData>() != null);
			// Missing model data raises SecurityException instead of returning null.
			this.checkDeserializationState();

			return this.modelData;
		}

		public void Serialize(Stream serializationStream)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.Serialize(serializationStream, this);
		}

		internal void Rename(string newName)
		{
			Contract.Requires(newName != null);

			foreach (KnowledgeReference reference in this.references)
			{
				reference.Rename(this.knowledgeName, newName);
			}
		}

		internal void Remove()
		{
			foreach (KnowledgeReference reference in this.references)
			{
				reference.Remove(this.knowledgeName);
			}
		}

		private void checkDeserializationState()
		{
			Contract.Ensures(this.modelData != null);

			if (this.modelData == null)
				throw new SecurityException("Model data is not set after deserialization!");
		}

		public static KnowledgeReferencesFound Deserialize(Stream serializationStream, KnowledgeReferencesFoundModelData modelData)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			KnowledgeReferencesFound result = (KnowledgeReferencesFound)formatter.Deserialize(serializationStream);

			// Order matters: the name check runs before the model data is attached, and only then
			// is the provider frozen for FreezingAccessType.All. For example, a stream saved for a
			// knowledge named Alpha, restored with model data for Beta, throws SecurityException.
			checkModelData(result, modelData);
			result.modelData = modelData;
			result.accessProvider.FreezeAccess(FreezingAccessType.All);

			return result;
		}

		private static void checkModelData(KnowledgeReferencesFound referencesFound, KnowledgeReferencesFoundModelData modelData)
		{
			Contract.Requires(referencesFound != null);
			Contract.Requires(modelData != null);

			// Exact, case-sensitive comparison of the stored name with the name in the supplied
			// model data.
			if (referencesFound.KnowledgeName != modelData.Knowledge.Name)
				throw new SecurityException("Model data for references is violated!");
		}
	}
}
