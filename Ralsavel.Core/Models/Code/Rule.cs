/*
 * A production rule in a rule set: priority, confidence factor, three variable-name collections, a
 * trigger, several statements and an execution mode. verify extends the base checks in several
 * ways. It fills a missing confidence factor from the rule set and warns when the factor exceeds
 * it. It checks variable names against the rule set and pairs each collection with its statement.
 * It verifies the trigger and every statement, and warns when If is missing or both Then and Else
 * are missing. The collections are created on first read and their setters reject null, so the
 * getters never return null. GetNestedTriggers feeds the trigger-reference search in
 * KnowledgeInsideRuleSet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Shared;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models.Code
{
    [Serializable]
    [ModelClass("Code", "Rule", NameProperty = NameProperty)]
    public class Rule : KnowledgeInsideRuleSet
    {
        /// <summary>
        /// Any long value is accepted; the setter applies no check.
        /// </summary>
        private long priority;
        private ConfidenceFactor confidenceFactor;
        
        private StringReferenceCollection usingVariables, thenSetVariables, elseSetVariables;


        #region Properties
        [ModelProperty(Name = "Priority")]
        public long Priority
        {
            get
            {
                return priority;
            }
            set
            {
                priority = value;
            }
        }
        /// <summary>
        /// The setter only accepts values that pass IsValid, so the field holds an invalid value
        /// only when it was never set through it; verify then fills it from the rule set.
        /// </summary>
        [ModelProperty(Name="ConfidenceFactor")]
        public ConfidenceFactor ConfidenceFactor
        {
            get
            {
                return confidenceFactor;
            }
            set
            {
                AssertProperty(value.IsValid(), "ConfidenceFactor");
                confidenceFactor = value;
            }
        }
        /// <summary>
        /// Created on first read. Together with the setter's null check, this means the collection
        /// is never null when read, which verify relies on when reading Count.
        /// </summary>
        [ModelProperty(Name = "UsingVariables")]
        public StringReferenceCollection UsingVariables
        {
            get
            {
                if (usingVariables == null)
                {
                    usingVariables = new StringReferenceCollection();
                }
                return usingVariables;
            }
            set
            {
                AssertProperty(value != null, "UsingVariables");
                usingVariables = value;
            }
        }
        [ModelProperty(Name = "ThenSetVariables")]
        public StringReferenceCollection ThenSetVariables
        {
            get
            {
                if (thenSetVariables == null)
                {
                    thenSetVariables = new StringReferenceCollection();
                }
                return thenSetVariables;
            }
            set
            {
                AssertProperty(value != null, "ThenSetVariables");
                thenSetVariables = value;
            }
        }
        [ModelProperty(Name = "ElseSetVariables")]
        public StringReferenceCollection ElseSetVariables
        {
            get
            {
                if (elseSetVariables == null)
                {
                    elseSetVariables = new StringReferenceCollection();
                }
                return elseSetVariables;
            }
            set
            {
                AssertProperty(value != null, "ElseSetVariables");
                elseSetVariables = value;
            }
        }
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
        public RuleExecutionMode ExecutionMode { get; set; }

        #endregion

        #region Methods
        public Rule()
        {
        }
        /// <summary>
        /// The name goes through the Name setter, so an invalid name is asserted at construction.
        /// </summary>
        public Rule(string name) : this()
        {
            Name = name;
        }
        /// <summary>
        /// The base class uses this to check membership, rename and remove within ruleSet.Rules.
        /// </summary>
        protected override IKnowledgeCollection<KnowledgeInsideRuleSet> getParentCollection(RuleSet ruleSet)
        {
            return ruleSet.Rules;
        }
        /// <summary>
        /// GetRuleSet requires a RuleSet verification root. This method also changes state: it may
        /// assign ConfidenceFactor.
        /// </summary>
        protected override void verify(VerificationArguments arguments)
        {
            base.verify(arguments);
            RuleSet ruleSet = GetRuleSet(arguments);

            // Проверяем, установлен ли ConfidenceFactor
            if (ConfidenceFactor.IsValid())
            {
                // Проверяем, что значение фактора уверенности не превышает фактор уверенности набора прогукций
                VerifyProperty(ConfidenceFactor <= ruleSet.FullPrecisionFactor, "ConfidenceFactor", VerificationItemType.Warning, arguments,
                    String.Format("Фактор уверенности {0} больше максимального фактора уверенности {1}, определяемого набором продукций. В действительности будет использоваться фактор уверенности {1}.", ConfidenceFactor, ruleSet.FullPrecisionFactor));
            }
            else
            {
                // Side effect of verifying: once assigned, the rule keeps this value even if the
                // rule set's factor changes later. The value also passes through the setter's
                // IsValid assertion.
                ConfidenceFactor = ruleSet.FullPrecisionFactor;
            }
            // Проверяем имена переменных в соответствующих коллекциях
            VerifyVariableNames(UsingVariables, "UsingVariables", arguments);
            VerifyVariableNames(ThenSetVariables, "ThenSetVariables", arguments);
            VerifyVariableNames(ElseSetVariables, "ElseSetVariables", arguments);

            // Проверяем, что если указано выражение IfStatement, то коллекция UsingVariables на содержит переменные, и наоборот
            assertVariablesCollection(UsingVariables, "UsingVariables", IfStatement, "IfStatement", arguments);
            // Each collection is paired with the statement that uses it: UsingVariables with If,
            // ThenSetVariables with Then, ElseSetVariables with Else.
            assertVariablesCollection(ThenSetVariables, "ThenSetVariables", ThenStatement, "ThenStatement", arguments);
            assertVariablesCollection(ElseSetVariables, "ElseSetVariables", ElseStatement, "ElseStatement", arguments);

            // Verified as is, even when no trigger is set; how null is treated is left to
            // ModelRules.
            VerifyTrigger(Trigger, arguments);

            // Проверяем все операторы
            VerifyStatement(PredicateStatement, "Predicate", arguments);
            VerifyStatement(PreconditionStatement, "Precondition", arguments);
            VerifyStatement(IfStatement, "If", arguments);
            VerifyStatement(ThenStatement, "Then", arguments);
            VerifyStatement(ElseStatement, "Else", arguments);
            VerifyStatement(PostconditionStatement, "Postcondition", arguments);
            VerifyStatement(InitializationStatement, "Initialization", arguments);
            VerifyStatement(CompletionStatement, "Completion", arguments);

            // Only a warning: a rule without If is still valid.
            VerifyProperty(IfStatement != null, "IfStatement", VerificationItemType.Warning, arguments,
                "Для продукции не было определено выражение условия If, поэтому условие продукции считается тождественно истинным с максимальным фактором уверенности.");
            VerifyProperty(ThenStatement != null || ElseStatement != null, "ThenStatement", VerificationItemType.Warning, arguments,
                "Для продукции не было определено ни выражение Then, ни выражение Else. Определите хотя бы одно из этих выражений, чтобы продукция выполняла работу.");
        }

        /// <summary>
        /// At most one warning fires per pair. A statement with zero variables gives the first
        /// warning. Variables with no statement give the second. Both present or both absent give
        /// none.
        /// </summary>
        private void assertVariablesCollection(StringReferenceCollection variables, string variablesName, Statement statement, string statementName, VerificationArguments arguments)
        {
            VerifyProperty(variables.Count > 0 || statement == null, variablesName, VerificationItemType.Warning, arguments,
                String.Format(@"Выражение {0} было определено, но не задано ни одной используемой в нем переменной в коллекции {1}.", statementName, variablesName));
            VerifyProperty(variables.Count == 0 || statement != null, variablesName, VerificationItemType.Warning, arguments,
                String.Format(@"Были заданы переменные в коллекции {1}, но выражение {0} не определено.", statementName, variablesName));
        }

        /// <summary>
        /// Adds nothing, so a search started from a Rule collects no references here and
        /// FindTriggerReferences is not called.
        /// </summary>
        protected override void findReferences(KnowledgeReferencesFound foundReferences) {}

        /// <summary>
        /// Shortcut that returns every nested trigger as ITrigger.
        /// </summary>
        public IEnumerable<ITrigger> GetNestedTriggers()
        {
            return GetNestedTriggers<ITrigger>();
        }

        // Этот метод используется всеми методами GetNestedTriggers() данного блока правил
        public IEnumerable<T> GetNestedTriggers<T>() where T: ITrigger
        {
            // FindTriggerReferences passes this overload as a method group, so the null guard also
            // keeps reference searches working for rules with no trigger.
            return
                Trigger == null
                ? Enumerable.Empty<T>() // Это необходимо, поскольку в метод TriggerExtensions.GetNestedTriggers() передается null и он обрабатывается как ошибка, а не просто как отсутствие триггеров
                : Trigger.GetNestedTriggers<T>();
        }
        #endregion
    }
}
