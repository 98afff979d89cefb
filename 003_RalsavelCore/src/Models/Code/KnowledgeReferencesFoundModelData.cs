/*
 * Pairs a knowledge item with the rule set in which its references are searched.
 * KnowledgeReferencesFound keeps this pair out of serialization and must be given it again on
 * Deserialize.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public sealed class KnowledgeReferencesFoundModelData : ICloneable
	{
		private readonly KnowledgeInsideRuleSet knowledge;
		private readonly RuleSet ruleSet;

		public KnowledgeInsideRuleSet Knowledge
		{
			get
			{
				Contract.Ensures(Contract.Result<KnowledgeInsideRuleSet>() != null);
				return this.knowledge;
			}
		}

		public RuleSet RuleSet
		{
			get
			{
				Contract.Ensures(Contract.Result<RuleSet>() != null);
				return this.ruleSet;
			}
		}

		internal KnowledgeReferencesFoundModelData(
			KnowledgeInsideRuleSet knowledge, RuleSet ruleSet)
		{
			Contract.Requires(knowledge != null, "knowledge != null");
			Contract.Requires(ruleSet != null, "ruleSet != null");

			this.knowledge = knowledge;
			this.ruleSet = ruleSet;
		}

		/// <summary>
		/// A shallow clone: the new instance points to the same knowledge and rule set objects.
		/// </summary>
		public KnowledgeReferencesFoundModelData Clone()
		{
			Contract.Ensures(Contract.Result<KnowledgeReferencesFoundModelData>() != null);

			return new KnowledgeReferencesFoundModelData(this.Knowledge, this.RuleSet);
		}

		object ICloneable.Clone() { return this.Clone(); }
	}
}
