/*
 * Declares the Variable class of the Code model, a KnowledgeInsideRuleSet that carries a variable
 * type name, its own thresholds, find and set modes, reference lists, and find, initialization and
 * completion statements. The type name is checked by VariableTypeRules.NameIsValid, both on the
 * setter and in the two-argument constructor. The thresholds reuse the KnowledgeRules checks that
 * RuleSet applies to its own settings. The reference lists are write-only and reject null.
 */
using System;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Commons;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "Variable", NameProperty = "Name")]
    public class Variable : KnowledgeInsideRuleSet
    {
        private string variableType;
        private long versionsCountThreshold;
        private ConfidenceFactor confidenceFactorThreshold;

        [ModelProperty(Name = "VariableType")]
        public string VariableType { get { return variableType; }
            // The type is held as a name string, and the name must pass
            // VariableTypeRules.NameIsValid.
            set { Contract.Requires(VariableTypeRules.NameIsValid(value)); } }
        [ModelProperty(Name = "VersionsCountThreshold")]
        public long VersionsCountThreshold
        {
            get { return versionsCountThreshold; }
            set { Contract.Requires(
                    KnowledgeRules.VersionsCountThresholdIsValid(value)); }
        }
        [ModelProperty(Name = "ConfidenceFactorThreshold")]
        public ConfidenceFactor ConfidenceFactorThreshold
        {
            get { return confidenceFactorThreshold; }
            set { Contract.Requires(
                    KnowledgeRules.ConfidenceFactorThresholdIsValid(value)); }
        }

        /// <summary>
        /// FindUsingVariables and KnowledgeDomains are write-only lists of string references;
        /// assigning null raises ArgumentNullException.
        /// </summary>
        [ModelProperty(Name = "FindUsingVariables")]
        public StringReferenceCollection FindUsingVariables
        {
            set { Contract.Requires<ArgumentNullException>(value != null); }
        }
        [ModelProperty(Name = "KnowledgeDomains")]
        public StringReferenceCollection KnowledgeDomains
        {
            set { Contract.Requires<ArgumentNullException>(value != null); }
        }

        [ModelProperty(Name = "FindMode")]
        public Shared.VariableFindMode FindMode { get; set; }
        [ModelProperty(Name = "SetMode")]
        public Shared.VariableSetMode SetMode { get; set; }

        /// <summary>
        /// The find, initialization and completion statements are auto-properties without checks
        /// and may be left null.
        /// </summary>
        [ModelProperty(Name = "FindStatement")]
        public ProcedureStatement FindStatement { get; set; }

        [ModelProperty(Name = "InitializationStatement")]
        public ProcedureStatement InitializationStatement { get; set; }
        [ModelProperty(Name = "CompletionStatement")]
        public ProcedureStatement CompletionStatement { get; set; }

        public Variable() : base() { }
        /// <summary>
        /// Name and type are checked in that order, so when both are invalid the name failure is
        /// the one reported.
        /// </summary>
        public Variable(string name, string variableType) : this()
        {
            Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
            Contract.Requires<ArgumentException>(VariableTypeRules.NameIsValid(variableType));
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
