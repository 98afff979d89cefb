/*
 * Declares the Rule class of the Code model, a serializable KnowledgeInsideRuleSet holding a
 * priority, a confidence factor, variable reference lists, a trigger and the statements placed
 * around the rule. Each property carries a ModelProperty name equal to its own. The trigger,
 * statement and execution-mode properties are plain auto-properties with no checks. The variable
 * collections are write-only and refuse null, the confidence factor must pass IsValid, and the
 * named constructor requires a name accepted by KnowledgeRules.NameIsValid. Verification,
 * parent-collection lookup and reference finding override the base class.
 */
using System;

using System.Diagnostics.Contracts;
using Ralsavel.Shared.Rules;
using Ralsavel.Commons;
using Ralsavel.ObjectModel;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
    [Serializable()]
    [ModelClass("Code", "Rule", NameProperty = "Name")]
    public class Rule : KnowledgeInsideRuleSet
    {
        private long priority;
        private ConfidenceFactor confidenceFactor;

        /// <summary>
        /// Takes a variables collection and its name, the statement it belongs to and that
        /// statement's name, and the verification arguments. Only the two names and the arguments
        /// must be non-null; the collection and the statement carry no null precondition.
        /// </summary>
        private void assertVariablesCollection(StringReferenceCollection variables, string variablesName,
            Statement statement, string statementName, VerificationArguments arguments)
        {
            Contract.Requires<ArgumentNullException>(variablesName != null);
            Contract.Requires<ArgumentNullException>(statementName != null);

            Contract.Requires<ArgumentNullException>(arguments != null);
        }

        [ModelProperty(Name = "Priority")]
        public long Priority { get { return priority; } set { } }
        [ModelProperty(Name = "ConfidenceFactor")]
        public ConfidenceFactor ConfidenceFactor { get { return confidenceFactor; }
            set { Contract.Requires(value.IsValid()); } }

        [ModelProperty(Name = "UsingVariables")]
        public StringReferenceCollection UsingVariables { set { Contract.Requires<ArgumentNullException>(value != null); } }
        [ModelProperty(Name = "ThenSetVariables")]
        public StringReferenceCollection ThenSetVariables { set { Contract.Requires<ArgumentNullException>(value != null); } }
        [ModelProperty(Name = "ElseSetVariables")]
        public StringReferenceCollection ElseSetVariables { set { Contract.Requires<ArgumentNullException>(value != null); } }

        /// <summary>
        /// The property is typed by the ITrigger interface, so a Trigger or any other ITrigger
        /// implementation can be assigned.
        /// </summary>
        [ModelProperty(Name = "Trigger")]
        public ITrigger Trigger { get; set; }

        [ModelProperty(Name = "PredicateStatement")]
        public PredicateStatement PredicateStatement { get; set; }

        [ModelProperty(Name = "PreconditionStatement")]
        public ProcedureStatement PreconditionStatement { get; set; }
        [ModelProperty(Name = "IfStatement")]
        public ConditionStatement IfStatement { get; set; }

        [ModelProperty(Name = "ThenStatement")]
        public ProcedureStatement ThenStatement { get; set; }
        [ModelProperty(Name = "ElseStatement")]
        public ProcedureStatement ElseStatement { get; set; }

        [ModelProperty(Name = "PostconditionStatement")]
        public ProcedureStatement PostconditionStatement { get; set; }

        [ModelProperty(Name = "InitializationStatement")]
        public ProcedureStatement InitializationStatement { get; set; }
        [ModelProperty(Name = "CompletionStatement")]
        public ProcedureStatement CompletionStatement { get; set; }

        [ModelProperty(Name = "ExecutionMode")]
        public Shared.RuleExecutionMode ExecutionMode { get; set; }

        public Rule() : base() { }
        public Rule(string name) : this()
        {
            // Unlike EnvironmentInfo, which has its own NameIsValid, rule names go through the
            // shared KnowledgeRules.NameIsValid check, and a rejected name raises
            // ArgumentException.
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
