/*
 * Knowledge domain model kept in its rule set's KnowledgeDomains collection. Its reference search
 * records the rule set when InitialKnowledgeDomains contains this domain, and each variable whose
 * KnowledgeDomains contains it. It then adds trigger references of the KnowledgeDomain kind.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	[ModelClass("Code", "KnowledgeDomain", NameProperty = "Name")]
	public sealed class KnowledgeDomain : KnowledgeInsideRuleSet
	{
		public KnowledgeDomain() { }

		public KnowledgeDomain(string name)
			: this()
		{
			Contract.Requires(KnowledgeRules.NameIsValid(name));

			Name = name;
		}

		protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
		{
			return ruleSet.KnowledgeDomains;
		}

		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
			// The search object must have been made for this same domain.
			Contract.Assert(foundReferences.Knowledge == this);

			RuleSet ruleSet = foundReferences.RuleSet;

			if (ContainsThis(ruleSet.InitialKnowledgeDomains))
			{
				foundReferences.References.AddOrGet(ruleSet).Properties.AddOrGet("InitialKnowledgeDomains");
			}

			foreach (Variable variable in ruleSet.Variables)
			{
				if (ContainsThis(variable.KnowledgeDomains))
				{
					foundReferences.References.AddOrGet(variable).Properties.AddOrGet("KnowledgeDomains");
				}
			}

			FindTriggerReferences(TriggerType.KnowledgeDomain, ruleSet, foundReferences);
		}
	}
}
