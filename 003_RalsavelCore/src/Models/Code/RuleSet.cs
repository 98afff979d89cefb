/*
 * Declares the RuleSet class of the Code model, a serializable Knowledge object and verifiable
 * root. It groups rules, meta-rules, knowledge domains, variables and custom triggers together
 * with the thresholds, modes, lifecycle statements and strategy keys that apply to them. Several
 * private fields start from defaults taken from ConfidenceFactor, MetadataRules and ModelRegistry,
 * or from a literal epsilon. Each threshold setter states its valid range through a matching
 * KnowledgeRules or VariableTypeRules check, collection setters refuse null, and Rename and Remove
 * need a knowledge base. Serialize and the static Deserialize work on a Stream.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "RuleSet", NameProperty = "Name")]
    public class RuleSet : Knowledge, IVerifiableRoot
    {
        /// <summary>
        /// Starts from ConfidenceFactor.DefaultFullPrecisionFactor rather than the type default,
        /// and field initializers run before any constructor body.
        /// </summary>
        private ConfidenceFactor fullPrecisionFactor = ConfidenceFactor.DefaultFullPrecisionFactor;
        private long versionsCountThreshold;
        private int circularityThreshold;
        private int circularityGroupThreshold;
        /// <summary>
        /// Starts from MetadataRules.DefaultConfidenceFactor; the long and int thresholds above
        /// without an initializer start at zero, their type default.
        /// </summary>
        private ConfidenceFactor confidenceFactorThreshold = MetadataRules.DefaultConfidenceFactor;
        private long maxSetCount;
        private long maxRollbackCount;
        /// <summary>
        /// Tolerance for real-typed values starts at 1.0e-10; a new value must pass
        /// VariableTypeRules.EpsilonIsValid.
        /// </summary>
        private double realTypeEpsilon = 1.0e-10;
        /// <summary>
        /// The static ModelRegistry.DefaultVariableTypeCollection is read each time an instance is
        /// built.
        /// </summary>
        private RegistryKey variableTypeCollection
            = Ralsavel.Core.Models.Registry.ModelRegistry.DefaultVariableTypeCollection;

        /// <summary>
        /// Holds one field per kind of child knowledge; the matching public properties are
        /// write-only.
        /// </summary>
        private KnowledgeCollection<Rule> rules;
        private KnowledgeCollection<MetaRule> metaRules;
        private KnowledgeCollection<KnowledgeDomain> knowledgeDomains;
        private KnowledgeCollection<Variable> variables;
        private KnowledgeCollection<TriggerKnowledge> customTriggers;
        private StrategySettings strategySettings;

        /// <summary>
        /// Resources has no precondition, so null can be assigned.
        /// </summary>
        [ModelProperty(Name = "Resources")]
        public ResourceProvider Resources { get; set; }

        [ModelProperty(Name = "FullPrecisionFactor")]
        public ConfidenceFactor FullPrecisionFactor { get { return default(ConfidenceFactor); }
            set { Contract.Requires(value.IsValid()); } }
        [ModelProperty(Name = "CircularityThreshold")]
        public int CircularityThreshold
        {
            get { return circularityThreshold; }
            // Circularity limits are checked separately: this one against
            // CircularityThresholdIsValid and the group threshold against
            // MaxGroupLengthThresholdIsValid, both from KnowledgeRules.
            set { Contract.Requires(
                    KnowledgeRules.CircularityThresholdIsValid(value)); }
        }
        [ModelProperty(Name = "CircularityGroupThreshold")]
        public int CircularityGroupThreshold
        {
            get { return circularityGroupThreshold; }
            set { Contract.Requires(
                    KnowledgeRules.MaxGroupLengthThresholdIsValid(value)); }
        }
        [ModelProperty(Name = "VersionsCountThreshold")]
        public long VersionsCountThreshold
        {
            get { return versionsCountThreshold; }
            // The same VersionsCountThresholdIsValid check guards Variable.VersionsCountThreshold,
            // so a rule set and its variables share one valid range.
            set { Contract.Requires(
                    KnowledgeRules.VersionsCountThresholdIsValid(value)); }
        }
        [ModelProperty(Name = "ConfidenceFactorThreshold")]
        public ConfidenceFactor ConfidenceFactorThreshold { get { return default(ConfidenceFactor); }
            // Uses the same ConfidenceFactorThresholdIsValid rule as
            // Variable.ConfidenceFactorThreshold.
            set { Contract.Requires(
                    KnowledgeRules.ConfidenceFactorThresholdIsValid(value)); } }
        [ModelProperty(Name = "MaxSetCount")]
        public long MaxSetCount { get { return maxSetCount; }
            // MaxSetCount and MaxRollbackCount each have their own KnowledgeRules check,
            // MaxSetCountIsValid and MaxRollbackCountIsValid.
            set { Contract.Requires(
                    KnowledgeRules.MaxSetCountIsValid(value)); } }
        [ModelProperty(Name = "MaxRollbackCount")]
        public long MaxRollbackCount { get { return maxRollbackCount; }
            set { Contract.Requires(
                    KnowledgeRules.MaxRollbackCountIsValid(value)); } }
        [ModelProperty(Name = "RealTypeEpsilon")]
        public double RealTypeEpsilon { get { return default(double); }
            // The epsilon rule comes from VariableTypeRules, not KnowledgeRules like the
            // thresholds above.
            set { Contract.Requires(
                    VariableTypeRules.EpsilonIsValid(value)); } }
        [ModelProperty(Name = "Goals")]
        public StringReferenceCollection Goals { set { Contract.Requires<ArgumentNullException>(value != null); } }
        [ModelProperty(Name = "InitialKnowledgeDomains")]
        public StringReferenceCollection InitialKnowledgeDomains
        {
            set { Contract.Requires<ArgumentNullException>(value != null); }
        }
        [ModelProperty(Name = "VariableTypeCollection")]
        public RegistryKey VariableTypeCollection { get { return default(RegistryKey); }
            set { Contract.Requires(value.IsValid()); } }
        [ModelProperty(Name = "FindMode")]
        public Shared.VariableFindMode FindMode { get; set; }
        [ModelProperty(Name = "SetMode")]
        public Shared.VariableSetMode SetMode { get; set; }
        [ModelProperty(Name = "RuleExecutionMode")]
        public Shared.RuleExecutionMode RuleExecutionMode { get; set; }
        [ModelProperty(Name = "ForbidRollbacking")]
        public bool ForbidRollbacking { get; set; }

        /// <summary>
        /// The five child collections are write-only and refuse null through the non-generic
        /// Requires, so a null value is a contract failure rather than ArgumentNullException.
        /// </summary>
        [ModelProperty(Name = "Rules")]
        public KnowledgeCollection<Rule> Rules { set { Contract.Requires(value != null); } }
        [ModelProperty(Name = "MetaRules")]
        public KnowledgeCollection<MetaRule> MetaRules { set { Contract.Requires(value != null); } }
        [ModelProperty(Name = "KnowledgeDomains")]
        public KnowledgeCollection<KnowledgeDomain> KnowledgeDomains
        {
            set { Contract.Requires(value != null); }
        }
        [ModelProperty(Name = "Variables")]
        public KnowledgeCollection<Variable> Variables { set { Contract.Requires(value != null); } }
        [ModelProperty(Name = "CustomTriggers")]
        public KnowledgeCollection<TriggerKnowledge> CustomTriggers
        {
            set { Contract.Requires(value != null); }
        }

        /// <summary>
        /// The five lifecycle statements are plain auto-properties with no precondition, so each
        /// may be null.
        /// </summary>
        [ModelProperty(Name = "InitializingStatement")]
        public ProcedureStatement InitializingStatement { get; set; }
        [ModelProperty(Name = "InitializedStatement")]
        public ProcedureStatement InitializedStatement { get; set; }
        [ModelProperty(Name = "CompletingStatement")]
        public ProcedureStatement CompletingStatement { get; set; }
        [ModelProperty(Name = "CompletedStatement")]
        public ProcedureStatement CompletedStatement { get; set; }
        [ModelProperty(Name = "ErrorStatement")]
        public ProcedureStatement ErrorStatement { get; set; }

        /// <summary>
        /// Unlike the properties around it, StrategySettings has no ModelProperty attribute; its
        /// only rule is that the value is not null.
        /// </summary>
        public StrategySettings StrategySettings
        {
            set { Contract.Requires(value != null); }
        }
        /// <summary>
        /// The strategy keys carry no precondition, unlike VariableTypeCollection here and
        /// EnvironmentInfo.Console, which require IsValid.
        /// </summary>
        [ModelProperty(Name = "StatementAggregationStrategy")]
        public RegistryKey StatementAggregationStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "StatementIntersectionStrategy")]
        public RegistryKey StatementIntersectionStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "ConditionAggregationStrategy")]
        public RegistryKey ConditionAggregationStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "ConditionIntersectionStrategy")]
        public RegistryKey ConditionIntersectionStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "RuleIntersectionStrategy")]
        public RegistryKey RuleIntersectionStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "ConflictStrategy")]
        public RegistryKey ConflictStrategy { get { return default(RegistryKey); }
            set { } }
        [ModelProperty(Name = "SelectionStrategy")]
        public RegistryKey SelectionStrategy { get { return default(RegistryKey); }
            set { } }

        /// <summary>
        /// AggregationStrategy and IntersectionStrategy are write-only and have no ModelProperty
        /// attribute, so they are not among the named model properties.
        /// </summary>
        public RegistryKey AggregationStrategy { set { } }
        public RegistryKey IntersectionStrategy { set { } }

        public RuleSet() : base() { }
        /// <summary>
        /// The optional rules, variables and goals default to null. Only the name is checked,
        /// through KnowledgeRules.NameIsValid, and a failing name raises ArgumentException.
        /// </summary>
        public RuleSet(string name,
            IEnumerable<Rule> rules = null, IEnumerable<Variable> variables = null,
            IEnumerable<string> goals = null) : this()
        {
            Contract.Requires<ArgumentException>(KnowledgeRules.NameIsValid(name));
        }

        public bool VariableTypeNameIsAllowed(string variableTypeName)
        {
            return false;
        }
        public bool KnowledgeDomainNameIsAllowed(string knowledgeDomainName)
        {
            return false;
        }
        public bool VariableNameIsAllowed(string variableName)
        {
            return false;
        }

        public void Serialize(Stream serializationStream)
        {
        }

        public void Rename(string newName, KnowledgeBase knowledgeBase)
        {
            // Follows the same knowledge-base rule as EnvironmentInfo.Rename and Remove: null
            // raises ArgumentNullException.
            Contract.Requires<ArgumentNullException>(knowledgeBase != null);
        }
        public void Remove(KnowledgeBase knowledgeBase)
        {
            Contract.Requires<ArgumentNullException>(knowledgeBase != null);
        }
        private ICollection<RuleSet> getParentCollectionAndCheckKnowledgeBase(KnowledgeBase knowledgeBase)
        {
            // The private helper reports a null knowledge base as a plain contract failure, not as
            // ArgumentNullException.
            Contract.Requires(knowledgeBase != null);

            return null;
        }

        /// <summary>
        /// TTrigger must implement ITrigger and TKnowledge must derive from KnowledgeInsideRuleSet,
        /// so collections of Rule, Variable or TriggerKnowledge fit. The sequence is passed by ref,
        /// so the caller's variable itself can be replaced.
        /// </summary>
        private static void concatCollectionItems<TTrigger, TKnowledge>(ref IEnumerable<TTrigger> ruleSetTriggers,
            IEnumerable<TKnowledge> knowledgeCollection, Func<TKnowledge, IEnumerable<TTrigger>> triggerSequenceSelector)
            where TTrigger : ITrigger where TKnowledge : KnowledgeInsideRuleSet
        {
            // All three arguments must be non-null, including the current value of the ref
            // sequence.
            Contract.Requires(ruleSetTriggers != null);
            Contract.Requires(knowledgeCollection != null);
            Contract.Requires(triggerSequenceSelector != null);
        }

        #region IVerifiableRoot members

        protected override void verify(VerificationArguments arguments) { }


        public VerificationResults Verify()
        {
            return null;
        }

        #endregion

        #region Deserialization

        /// <summary>
        /// The method is static and returns a RuleSet, so no existing instance is needed to call it
        /// with a Stream.
        /// </summary>
        public static RuleSet Deserialize(Stream serializationStream)
        {
            return null;
        }

        #endregion
    }
}
