/*
 * Declares the sealed TriggerKnowledge class of the Code model, a KnowledgeInsideRuleSet with a
 * response predicate and overrides for verification, parent-collection lookup and reference
 * finding.
 */
using System;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "TriggerKnowledge", NameProperty = "Name")]
    public sealed class TriggerKnowledge : KnowledgeInsideRuleSet
    {
        /// <summary>
        /// Shares the PredicateStatement type with Rule.PredicateStatement and has no check, so it
        /// may be null.
        /// </summary>
        [ModelProperty(Name = "ResponseStatement")]
        public PredicateStatement ResponseStatement { get; set; }

        public TriggerKnowledge() : base() { }
        public TriggerKnowledge(string name) : this()
        {
            // Named construction uses the shared KnowledgeRules.NameIsValid check and raises
            // ArgumentException for a rejected name.
            Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
        }

        protected override void verify(VerificationArguments arguments)
        {
        }

        protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
        {
            return null;
        }


        protected override void findReferences(KnowledgeReferencesFound foundReferences)
        {
        }

    }
}
