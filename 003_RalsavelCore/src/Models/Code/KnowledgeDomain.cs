using System;
using System.Diagnostics.Contracts;
using Ralsavel.Core.Models.MetaData;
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
		}

		protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
		{
			return ruleSet.Code.Domains;
		}

		protected override void findReferences(KnowledgeReferencesFound foundReferences)
		{
			Contract.Assert(foundReferences.Knowledge == this);
		}
	}
}
