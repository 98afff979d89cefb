using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Strategics;
using System;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Ralsavel.Shell
{
    public abstract partial class RuleSet : KnowledgeComprisingDomains, IResettable
    {
        /// <summary>
        /// The invariant below requires this field to be non-null after every public call.
        /// </summary>
        private readonly Object methodCheckingObject;
        private ConfidenceStrategy defaultConfidenceStrategy;
        private ConflictStrategyContext.State defaultConflictStrategy;
        private SelectionStrategyContext.State defaultSelectionStrategy;
        private KnowledgeDomain[] defaultKnowledgeDomains;

        private VariableFindMode findMode;
        private VariableSetMode setMode;
        private RuleExecutionMode executionMode;
        private ExecutionState executionState;
        private MetadataItem findModeItem;
        private MetadataItem setModeItem;
        private MetadataItem executionModeItem;
        private MetadataItem executionStateItem;

        private metadataExecutionModeHandler handlerMetadataExecutionMode;
        private metadataFindModeHandler handlerMetadataFindMode;
        private metadataSetModeHandler handlerMetadataSetMode;
        private metadataExecutionStateHandler handlerMetadataExecutionState;
        
        private conflictStrategyContextHandler handlerConflictStrategyContext;
        private confidenceStrategyContextHandler handlerConfidenceStrategyContext;
        private selectionStrategyContextHandler handlerSelectionStrategyContext;

        private metadataConflictStrategyHandler handlerMetadataConflictStrategy;
        private metadataAggregationStrategyHandler handlerMetadataAggregationStrategy;
        private metadataIntersectionStrategyHandler handlerMetadataIntersectionStrategy;
        private metadataSelectionStrategyHandler handlerMetadataSelectionStrategy;
        private metadataStatementAggregationStrategyHandler handlerMetadataStatementAggregationStrategy;
        private metadataConditionAggregationStrategyHandler handlerMetadataConditionAggregationStrategy;
        private metadataStatementIntersectionStrategyHandler handlerMetadataStatementIntersectionStrategy;
        private metadataConditionIntersectionStrategyHandler handlerMetadataConditionIntersectionStrategy;
        private metadataRuleIntersectionStrategyHandler handlerMetadataRuleIntersectionStrategy;

        /// <summary>
        /// Code Contracts checks this invariant at the end of each public method when runtime
        /// contract checking is enabled.
        /// </summary>
        [ContractInvariantMethod]
        private void provideMethodAccess()
        {
            Contract.Invariant(methodCheckingObject != null);
        }
        
        /// <summary>
        /// Copies the field into its metadata item so that the metadata always shows the current
        /// execution mode as a string.
        /// </summary>
        void onExecutionModeChanged()
        {
            executionModeItem.Value = RuleExecutionModeRules.GetExecutionMode(executionMode);
        }

        void onExecutionStateChanged()
        {
            executionStateItem.Value = ExecutionStateRules.GetExecutionState(executionState);
        }

        void onFindModeChanged()
        {
            findModeItem.Value = VariableFindModeRules.GetFindMode(findMode);
        }

        void onSetModeChanged()
        {
            setModeItem.Value = VariableSetModeRules.GetSetMode(setMode);
        }

        /// <summary>
        /// Writes the name of the selected conflict strategy into its metadata item.
        /// </summary>
        void onConflictStrategyChanged()
        {
            conflictStrategyItem.Value = ConflictStrategyContext.SelectedStrategy.Name;
        }
         
        /// <summary>
        /// One confidence strategy fills seven metadata items, one for each sub-strategy it holds.
        /// </summary>
        void onConfidenceStrategyChanged()
        {
            var selectedStrategy = ConfidenceStrategyContext.SelectedStrategy;
            aggregationStrategyItem.Value = selectedStrategy.AggregationStrategy.Name;
            intersectionStrategyItem.Value = selectedStrategy.IntersectionStrategy.Name;
            statementAggregationStrategyItem.Value = selectedStrategy.StatementAggregationStrategy.Name;
            statementIntersectionStrategyItem.Value = selectedStrategy.StatementIntersectionStrategy.Name;
            conditionAggregationStrategyItem.Value = selectedStrategy.ConditionAggregationStrategy.Name;
            conditionIntersectionStrategyItem.Value = selectedStrategy.ConditionIntersectionStrategy.Name;
            ruleIntersectionStrategyItem.Value = selectedStrategy.RuleIntersectionStrategy.Name;
        }

        void onSelectionStrategyChanged()
        {
            selectionStrategyItem.Value = SelectionStrategyContext.SelectedStrategy.Name;
        }

        /// <summary>
        /// Creates every handler again, each bound to the items and contexts the rule set holds at
        /// that moment. CompletionStatement also calls this, so the handlers pick up the contexts
        /// that exist then.
        /// </summary>
        private void initHandlers()
        {           
            handlerMetadataExecutionMode = new metadataExecutionModeHandler {RuleSet = this};
            handlerMetadataFindMode = new metadataFindModeHandler {RuleSet = this};
            handlerMetadataSetMode = new metadataSetModeHandler {RuleSet = this};
            handlerMetadataExecutionState = new metadataExecutionStateHandler { RuleSet = this };   

            handlerConflictStrategyContext = new conflictStrategyContextHandler {ConflictStrategyItem = conflictStrategyItem};
            handlerConfidenceStrategyContext = new confidenceStrategyContextHandler
            {
                AggregationStrategyItem = aggregationStrategyItem,
                IntersectionStrategyItem = intersectionStrategyItem,
                StatementAggregationStrategyItem = statementAggregationStrategyItem,
                StatementIntersectionStrategyItem = statementIntersectionStrategyItem,
                ConditionAggregationStrategyItem = conditionAggregationStrategyItem,
                ConditionIntersectionStrategyItem = conditionIntersectionStrategyItem,
                RuleIntersectionStrategyItem = ruleIntersectionStrategyItem
            };
            handlerSelectionStrategyContext = new selectionStrategyContextHandler {SelectionStrategyItem = selectionStrategyItem};

            handlerMetadataConflictStrategy = new metadataConflictStrategyHandler {ConflictStrategyContext = ConflictStrategyContext};
            handlerMetadataAggregationStrategy = new metadataAggregationStrategyHandler
            {
                ConfidenceStrategyContext = ConfidenceStrategyContext,
                StatementAggregationStrategyItem = statementAggregationStrategyItem,
                ConditionAggregationStrategyItem = conditionAggregationStrategyItem
            };
            handlerMetadataIntersectionStrategy = new metadataIntersectionStrategyHandler
            {
                ConfidenceStrategyContext = ConfidenceStrategyContext,
                StatementIntersectionStrategyItem = statementIntersectionStrategyItem,
                ConditionIntersectionStrategyItem = conditionIntersectionStrategyItem,
                RuleIntersectionStrategyItem = ruleIntersectionStrategyItem
            };
            handlerMetadataSelectionStrategy = new metadataSelectionStrategyHandler {SelectionStrategyContext = SelectionStrategyContext};
            handlerMetadataStatementAggregationStrategy = new metadataStatementAggregationStrategyHandler {ConfidenceStrategyContext = ConfidenceStrategyContext};            
            handlerMetadataConditionAggregationStrategy = new metadataConditionAggregationStrategyHandler { ConfidenceStrategyContext = ConfidenceStrategyContext };                      
            handlerMetadataStatementIntersectionStrategy = new metadataStatementIntersectionStrategyHandler { ConfidenceStrategyContext = ConfidenceStrategyContext };            
            handlerMetadataConditionIntersectionStrategy = new metadataConditionIntersectionStrategyHandler { ConfidenceStrategyContext = ConfidenceStrategyContext };            
            handlerMetadataRuleIntersectionStrategy = new metadataRuleIntersectionStrategyHandler { ConfidenceStrategyContext = ConfidenceStrategyContext };            
        }

        /// <summary>
        /// In Statement mode this does nothing. Otherwise it breaks the current action and
        /// validates the history writer. It then records the rule set type name, and only after
        /// that runs the requested action.
        /// </summary>
        private void executeTerminalStatement(ShellEnvironmentAction action, HistoryRuleSetType ruleSetType)
        {
            if (Environment.ExecutionMode == ShellEnvironmentExecutionMode.Statement)
                return;

            Environment.ExecuteAction(ShellEnvironmentAction.Break);
            Environment.HistoryWriter.Validate();
            Environment.HistoryWriter.WriteRuleSet(ruleSetType, GetType().Name);
            Environment.ExecuteAction(action);
        }

        /// <summary>
        /// The mode setters call this check, so FindMode, SetMode and ExecutionMode can change only
        /// while ExecutionState is not Idle.
        /// </summary>
        private void checkExecutionStateChanging()
        {
            if (ExecutionState == ExecutionState.Idle)
                throw new RuleSetExecutionException(IncorrectExecutionState);
        }
        
        /// <summary>
        /// Runs when the knowledge changes; any sender that is not a RuleSet is ignored. The modes
        /// are written to their fields, past the setters' Idle check, so this also runs on an
        /// Idle rule set.
        /// </summary>
        private static void resetMetadata(Object sender, EventArgs e)
        {
            RuleSet ruleSet;
            if (TryCast(sender, out ruleSet))
            {
                ruleSet.findMode = VariableFindMode.Optimistic;
                ruleSet.onFindModeChanged();
                ruleSet.setMode = VariableSetMode.Direct;
                ruleSet.onSetModeChanged();
                ruleSet.executionMode = RuleExecutionMode.Optimistic;
                ruleSet.onExecutionModeChanged();
                ruleSet.ExecutionState = ExecutionState.Idle;
            }
        }

        /// <summary>The value of this property is <see langword="true"/> if the statement 
        /// of the rule set is defined.</summary>
        public Boolean IsStatementDefined { get; private set; }

        /// <summary>The value of this property is <see langword="true"/> if a goal (or goals) of the rule set is succeed.</summary>
        public Boolean IsSuccess { get; internal set; }

        /// <summary>The value of this property is a collection of standalone goals.</summary>
        public GoalCollection Goals { get; private set; }

        /// <summary>The value of this property is a finding mode of variables in the rule set.</summary>
        public VariableFindMode FindMode
        {
            get { return findMode; }
            // Throws RuleSetExecutionException while Idle, then writes the new mode to the
            // metadata item.
            set 
            {
                checkExecutionStateChanging();
                findMode = value;
                onFindModeChanged();
            }
        }

        /// <summary>The value of this property is a setting mode of variables in the rule set.</summary>
        public VariableSetMode SetMode
        {
            get { return setMode; }
            set
            {
                checkExecutionStateChanging();
                setMode = value;
                onSetModeChanged();
            }
        }

        /// <summary>The value of this property is an execution mode of rules in the rule set.</summary>
        public RuleExecutionMode ExecutionMode
        {
            get { return executionMode; }
            set
            {
                checkExecutionStateChanging();
                executionMode = value;
                onExecutionModeChanged();
            }
        }

        /// <summary>The value of this property is the state or result of executing a rule set.</summary>
        public ExecutionState ExecutionState
        {
            get { return executionState; }
            // Unlike the mode setters, this setter has no Idle check, so it is the only way to
            // enter or leave Idle.
            set
            {
                executionState = value;
                onExecutionStateChanged();
            }
        }

        /// <summary>The value of this property is a conflict handling strategy context.</summary>
        public ConflictStrategyContext ConflictStrategyContext { get; private set; }

        /// <summary>The value of this property is a confidence handling strategy context.</summary>
        public ConfidenceStrategyContext ConfidenceStrategyContext { get; private set; }

        /// <summary>The value of this property is a conflict selection strategy context.</summary>
        public SelectionStrategyContext SelectionStrategyContext { get; private set; }

        /// <summary>The value of this property is the conflict handling strategy implementation.</summary>
        public IConflictStrategy ConflictStrategy { get { return ConflictStrategyContext.SelectedStrategy; } }

        /// <summary>The value of this property is the confidence handling strategy implementation.</summary>
        public ConfidenceStrategy ConfidenceStrategy { get { return ConfidenceStrategyContext.SelectedStrategy; } }

        /// <summary>The value of this property is the conflict selection strategy implementation.</summary>
        public ISelectionStrategy SelectionStrategy { get { return SelectionStrategyContext.SelectedStrategy; } }

        /// <summary>The value of this property is the rule set run-time exception.</summary>
        public Exception Exception { get; private set; }

        /// <summary>This method is called before the marking tokens is propagated to the main network.
        /// <br />Before calling the method, the rule set initializes parameters of the rule sets such as
        /// variable finding mode, variable setting mode, etc.</summary>
        protected virtual void initializingStatement() { }

        /// <summary>This method is called after the marking tokens is propagated to the main network.
        /// <br />Before calling the method, the rule set does not determined whether the goals succeed or fail.</summary>
        protected virtual void initializedStatement() { }

        /// <summary>This method is called after the goals of the rule set is proved.
        /// If the <see cref="IsSuccess"/> property is <see langword="true" />, all goals succeed,
        /// otherwise no one goal succeeds.
        /// <br />This method is called before resetting variables. For example, you can get values 
        /// of goals if a goal or goals in the rule set is succeed.</summary>
        protected virtual void completingStatement()
        {
        }

        /// <summary>This method is called after the goals of the rule set is proved.
        /// If the <see cref="IsSuccess"/> property is <see langword="true" />, all goals succeed,
        /// otherwise no one goal succeeds.
        /// <br />In this method, you can reset variables to default value.</summary>
        protected virtual void completedStatement()
        {
            Reset();
        }

        /// <summary>This method is called if the exception occurred when the rule set is initializing or completing.
        /// You can get information about exception through the <see cref="Exception"/> property.</summary>
        protected virtual void errorStatement()
        {
        }

        /// <summary>This method is called to reset variables in a case where the variables have not been set in 
        /// the schema of the rule set by using the <see cref="VariableSetting"/> statement.<br />
        /// This method is also called when the user want to explicitly reset variables.</summary>
        protected virtual void reset()
        {
            Goals.Clear();
            foreach (var increasedRule in IncreasedRules)
                increasedRule.Reset();
        }

        /// <summary>This method is called before the marking tokens is propagated to the main network.
        /// <br />Before calling the method, the rule set initializes parameters of the rule sets such as
        /// variable finding mode, variable setting mode, etc.</summary>
        public void InitializeStatement()
        {
            // The state leaves Idle before the modes are assigned, since the mode setters throw
            // while it is Idle.
            IsSuccess = false;
            ExecutionState = ExecutionState.Initializing;
            FindMode = VariableFindMode.Optimistic;
            SetMode = VariableSetMode.Direct;
            ExecutionMode = RuleExecutionMode.Optimistic;
            selectDefaultConfidenceStrategy();
            setDefaultConflictStrategy();
            setDefaultSelectionStrategy();
            // Every increased rule gets this rule set's confidence strategy and Abundant mode
            // before the override hook runs.
            var increasedRules = AbundantsPart.IncreasedRules;
            foreach (var increasedRule in increasedRules)
            {
                increasedRule.ConfidenceStrategyContext.Select(ConfidenceStrategy);
                increasedRule.ExecutionMode = RuleExecutionMode.Abundant;
            }
            // The override runs while the state is Initializing. If it throws, the state stays
            // Initializing and never reaches Initialized.
            initializingStatement();
            ExecutionState = ExecutionState.Initialized;
        }

        /// <summary>This method is called after the goals of the rule set is proved.
        /// If the <see cref="IsSuccess"/> property is <see langword="true" />, all goals succeed,
        /// otherwise no one goal succeeds.<br />In the method, the system reconfigures strategies according to
        /// settings of a rule set. Also, the method works depending on the value of the <see cref="ExecutionMode"/> property.</summary>
        public void CompletionStatement()
        {
            // The default completedStatement calls Reset, which leaves the state Idle; the
            // assignment after initHandlers then moves it to Completed.
            ExecutionState = ExecutionState.Completing;
            completingStatement();
            completedStatement();
            initHandlers();
            ExecutionState = ExecutionState.Completed;
        }

        /// <summary>This method is called if the exception occurred when the rule set is initializing or completing.
        /// You can get information about exception through the <see cref="Exception"/> property.</summary>
        /// <param name="exception">A exception that occurs duration running a rule set.</param>
        public void ErrorStatement(Exception exception)
        {
            // The exception is stored before the hooks run so that errorStatement can read it.
            // Only the protected reset runs here, so the strategies and modes are not restored.
            Exception = exception;
            reset();
            errorStatement();
            ExecutionState = ExecutionState.Idle;
        }

        /// <summary>Parameters of a found solution are checked in there.</summary>
        public void Validate()
        {
            // Walks the linked node list of the main network until NextNode is null.
            var node = Environment.MainNetwork.FirstNode;
            while (node != null)
            {
                node.Logic.Validate();
                node = node.NextNode;
            }
        }

        /// <summary>This method is called to reset variables in a case where the variables have not been set in 
        /// the schema of the rule set by using the <see cref="VariableSetting"/> statement.<br />
        /// This method is also called when the user want to explicitly reset variables.</summary>
        [KnowledgeExecutionProhibited]
        public void Reset()
        {
            // The default strategies are restored first, so the loop below copies the default
            // confidence strategy to each increased rule.
            ConfidenceStrategyContext.Select(defaultConfidenceStrategy);
            ConflictStrategyContext.SetState(defaultConflictStrategy);
            SelectionStrategyContext.SetState(defaultSelectionStrategy);
            IsSuccess = false;
            // The modes are written to their fields, past the setters' Idle check, so Reset also
            // runs on an Idle rule set.
            findMode = VariableFindMode.Optimistic;
            onFindModeChanged();
            setMode = VariableSetMode.Direct;
            onSetModeChanged();
            executionMode = RuleExecutionMode.Optimistic;
            onExecutionModeChanged();
            ExecutionState = ExecutionState.Idle;
            Exception = null;
            var increasedRules = AbundantsPart.IncreasedRules;
            foreach (var increasedRule in increasedRules)
                increasedRule.ConfidenceStrategyContext.Select(ConfidenceStrategy);
            // The protected hook runs last, after all metadata has returned to its defaults.
            reset();
        }

        /// <summary><see langword="True" /> if withdraw or terminate command is set, otherwise - <see langword="False" />.</summary>
        public Boolean IsInterruptionStateSet()
        {
            return Environment.ExecutionState == ShellEnvironmentExecutionState.Withdraw || Environment.ExecutionState == ShellEnvironmentExecutionState.Terminate;
        }

        internal override void Check()        {
        }

        /// <summary>Creates an instance of a rule set.</summary>
        /// <param name="ruleSetType">A type of the rule set.</param>
        /// <param name="environment">An environment in which the rule set is executed.</param>
        /// <returns>Returns an instance of a rule set.</returns>
        public static RuleSet Create(Type ruleSetType, ShellEnvironment environment)
        {
            // ruleSetType must derive from RuleSet and have a public parameterless constructor.
            // Otherwise Activator.CreateInstance or the cast throws.
            Contract.Requires<ArgumentNullException>(ruleSetType != null, "ruleSetType");
            Contract.Requires<ArgumentNullException>(environment != null, "environment");
            RuleSet statement = (RuleSet)Activator.CreateInstance(ruleSetType);
            statement.IsStatementDefined = false;
            // The metadata items are built from the field defaults before any property setter
            // runs, because the change methods write to these items.
            statement.findModeItem = new MetadataItem { Type = new VariableStringType(), Attribute = ShellMetadataConsts.VarFindMode, Value = VariableFindModeRules.GetFindMode(statement.findMode) };
            statement.setModeItem = new MetadataItem { Type = new VariableStringType(), Attribute = ShellMetadataConsts.VarSetMode, Value = VariableSetModeRules.GetSetMode(statement.setMode) };
            statement.executionModeItem = new MetadataItem { Type = new VariableStringType(), Attribute = ShellMetadataConsts.ExecutionMode, Value = RuleExecutionModeRules.GetExecutionMode(statement.executionMode) };
            statement.executionStateItem = new MetadataItem { Type = new VariableStringType(), Attribute = ShellMetadataConsts.ExecutionState, Value = ExecutionStateRules.GetExecutionState(statement.executionState) };
            statement.Environment = environment;
            statement.Goals = new GoalCollection();
            statement.ConflictStrategyContext = ConflictStrategyContext.CreateStandartContext();
            statement.ConfidenceStrategyContext = ConfidenceStrategyContext.CreateStandartContext();
            statement.SelectionStrategyContext = SelectionStrategyContext.CreateStandartContext();
            statement.initHandlers();
            // The states captured here, right after the standard contexts are built, are the
            // defaults that Reset and InitializeStatement restore.
            statement.defaultConflictStrategy = statement.ConflictStrategyContext.SaveState();        
            statement.defaultConfidenceStrategy= statement.ConfidenceStrategyContext.SelectedStrategy;
            statement.defaultSelectionStrategy = statement.SelectionStrategyContext.SaveState();
            statement.IsSuccess = false;
            // This subscribes the static handler, so the event keeps no closure over this
            // instance.
            statement.Knowledge.Changed += resetMetadata;
            return statement;
        }

        /// <summary>Creates an instance of a rule set.</summary>
        /// <param name="environment">An environment in which the rule set is executed.</param>
        /// <returns>Returns an instance of a rule set.</returns>
        /// <typeparam name="T"><see cref="RuleSet"/> or inherited.</typeparam>
        public static T Create<T>(ShellEnvironment environment) where T : RuleSet
        {
            return (T)Create(typeof(T), environment);
        }

        private void selectDefaultConfidenceStrategy()
        {
            ConfidenceStrategyContext.Select(defaultConfidenceStrategy);
        }

        private void setDefaultConflictStrategy()
        {
            ConflictStrategyContext.SetState(defaultConflictStrategy);
        }

        private void setDefaultSelectionStrategy()
        {
            SelectionStrategyContext.SetState(defaultSelectionStrategy);
        }

        #region Metadata handlers

        private class metadataRuleSetItemHandler : MetadataItemHandler
        {
            public RuleSet RuleSet { get; private set; }
        }

        private class metadataExecutionModeHandler : MetadataItemHandler
        {
            public RuleSet RuleSet { get; set; }

            /// <summary>
            /// The string is parsed and assigned through the property, so the Idle check and the
            /// write-back to the metadata item both apply.
            /// </summary>
            protected override void OnValueChanged(MetadataItem sender)
            {
                RuleSet.ExecutionMode = RuleExecutionModeRules.ParseExecutionMode((String) sender.Value);
            }
        }

        private class metadataFindModeHandler : MetadataItemHandler
        {
            public RuleSet RuleSet { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                RuleSet.FindMode = VariableFindModeRules.ParseFindMode((string) sender.Value);
            }
        }

        private class metadataSetModeHandler : MetadataItemHandler
        {
            public RuleSet RuleSet { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                RuleSet.SetMode = VariableSetModeRules.ParseSetMode((string) sender.Value);
            }
        }

        private class metadataExecutionStateHandler : MetadataItemHandler
        {
            public RuleSet RuleSet { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                RuleSet.ExecutionState = ExecutionStateRules.ParseExecutionState((string) sender.Value);
            }
        }

        private class conflictStrategyContextHandler : ConflictStrategyContextHandler
        {
            public MetadataItem ConflictStrategyItem { get; set; }

            public RuleSet RuleSet { get; private set; }

            protected override void OnStrategySelected(ConflictStrategyContext sender)
            {
                ConflictStrategyItem.knowsMap.ExecuteAction(() => ConflictStrategyItem.Value = sender.SelectedStrategy.Name);
            }
        }

        private class confidenceStrategyContextHandler : ConfidenceStrategyContextHandler
        {
            public MetadataItem AggregationStrategyItem { get; set; }

            public MetadataItem IntersectionStrategyItem { get; set; }

            public MetadataItem StatementAggregationStrategyItem { get; set; }

            public MetadataItem StatementIntersectionStrategyItem { get; set; }

            public MetadataItem ConditionAggregationStrategyItem { get; set; }

            public MetadataItem ConditionIntersectionStrategyItem { get; set; }

            public MetadataItem RuleIntersectionStrategyItem { get; set; }

            public RuleSet RuleSet { get; private set; }

            /// <summary>
            /// Refreshes all seven items in a fixed order, one per sub-strategy of the selected
            /// confidence strategy.
            /// </summary>
            protected override void OnStrategySelected(ConfidenceStrategyContext sender)
            {
                var selectedStrategy = sender.SelectedStrategy;
                SetupAggregationStrategyItem(selectedStrategy, AggregationStrategyItem);              
                SetupIntersectionStrategyItem(selectedStrategy, IntersectionStrategyItem);             
                SetupStatementAggregationStrategyItem(selectedStrategy, StatementAggregationStrategyItem);               
                SetupStatementIntersectionStrategyItem(selectedStrategy, StatementIntersectionStrategyItem);          
                SetupConditionAggregationStrategyItem(selectedStrategy, ConditionAggregationStrategyItem);      
                SetupConditionIntersectionStrategyItem(selectedStrategy, ConditionIntersectionStrategyItem);        
                SetupRuleIntersectionStrategyItem(selectedStrategy, RuleIntersectionStrategyItem);
            }

            /// <summary>
            /// Each Setup method writes the name of one sub-strategy into its item through that
            /// item's knowsMap.
            /// </summary>
            public static void SetupAggregationStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem aggregationStrategyItem)
            {
                aggregationStrategyItem.knowsMap.ExecuteAction(() => aggregationStrategyItem.Value = selectedStrategy.AggregationStrategy.Name);               
            }

            public static void SetupIntersectionStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem intersectionStrategyItem)
            {
                intersectionStrategyItem.knowsMap.ExecuteAction(() => intersectionStrategyItem.Value = selectedStrategy.IntersectionStrategy.Name);
            }

            public static void SetupStatementAggregationStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem statementAggregationStrategyItem)
            {
                statementAggregationStrategyItem.knowsMap.ExecuteAction(() => statementAggregationStrategyItem.Value = selectedStrategy.StatementAggregationStrategy.Name);
            }

            public static void SetupStatementIntersectionStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem statementIntersectionStrategyItem)
            {
                statementIntersectionStrategyItem.knowsMap.ExecuteAction(() => statementIntersectionStrategyItem.Value = selectedStrategy.StatementIntersectionStrategy.Name);
            }

            public static void SetupConditionAggregationStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem conditionAggregationStrategyItem)
            {
                conditionAggregationStrategyItem.knowsMap.ExecuteAction(() => conditionAggregationStrategyItem.Value = selectedStrategy.ConditionAggregationStrategy.Name);
            }

            public static void SetupConditionIntersectionStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem conditionIntersectionStrategyItem)
            {
                conditionIntersectionStrategyItem.knowsMap.ExecuteAction(() => conditionIntersectionStrategyItem.Value = selectedStrategy.ConditionIntersectionStrategy.Name);
            }

            public static void SetupRuleIntersectionStrategyItem(ConfidenceStrategy selectedStrategy, MetadataItem ruleIntersectionStrategyItem)
            {
                ruleIntersectionStrategyItem.knowsMap.ExecuteAction(() => ruleIntersectionStrategyItem.Value = selectedStrategy.RuleIntersectionStrategy.Name);
            }
        }

        private class selectionStrategyContextHandler : SelectionStrategyContextHandler
        {
            public MetadataItem SelectionStrategyItem { get; set; }

            public RuleSet RuleSet { get; private set; }

            protected override void OnStrategySelected(SelectionStrategyContext sender)
            {
                SelectionStrategyItem.knowsMap.ExecuteAction(() => SelectionStrategyItem.Value = sender.SelectedStrategy.Name);
            }
        }

        private class metadataConflictStrategyHandler : metadataRuleSetItemHandler
        {
            public ConflictStrategyContext ConflictStrategyContext { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                sender.knowsMap.ExecuteAction(() => ConflictStrategyContext.Select((string)sender.Value));
            }
        }

        private class metadataAggregationStrategyHandler : metadataRuleSetItemHandler
        {
            public ConfidenceStrategyContext ConfidenceStrategyContext { get; set; }

            public MetadataItem StatementAggregationStrategyItem { get; set; }

            public MetadataItem ConditionAggregationStrategyItem { get; set; }

            protected override void OnValueProcessed(MetadataItem sender)
            {
                sender.knowsMap.ExecuteAction(() => ConfidenceStrategyContext.SelectAggregation((string)sender.Value));
            }
        }

        private class metadataIntersectionStrategyHandler : metadataRuleSetItemHandler
        {
            public ConfidenceStrategyContext ConfidenceStrategyContext { get; set; }

            public MetadataItem StatementIntersectionStrategyItem { get; set; }

            public MetadataItem ConditionIntersectionStrategyItem { get; set; }

            public MetadataItem RuleIntersectionStrategyItem { get; set; }

            protected override void OnValueProcessed(MetadataItem sender)
            {
                sender.knowsMap.ExecuteAction(() => ConfidenceStrategyContext.SelectIntersection((string)sender.Value));
            }
        }

        /// <summary>
        /// Passes the item's new string value to Selector, together with the confidence context.
        /// </summary>
        private class metadataBaseConfidenceStrategyHandler : metadataRuleSetItemHandler
        {
            protected Action<ConfidenceStrategyContext, string> Selector { get; private set; }

            protected Action<ConfidenceStrategy, MetadataItem> SetupStrategyItem { get; private set; }

            public ConfidenceStrategyContext ConfidenceStrategyContext { get; set; }

            public MetadataItem StrategyItem { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                sender.knowsMap.ExecuteAction(() => Selector(ConfidenceStrategyContext, (string)sender.Value));
            }
        }

        private class metadataStatementAggregationStrategyHandler : metadataBaseAggregationStrategyHandler
        {
            /// <summary>
            /// Chooses the statement-level aggregation by name; each subclass keeps its own static
            /// selector.
            /// </summary>
            private static Action<ConfidenceStrategyContext, string> selector = (context , value)  => context.SelectStatementAggregation(value);
        }

        private class metadataConditionAggregationStrategyHandler : metadataBaseAggregationStrategyHandler
        {
            private static Action<ConfidenceStrategyContext, string> selector = (context, value) => context.SelectConditionAggregation(value);
        }

        private class metadataStatementIntersectionStrategyHandler : metadataBaseIntersectionStrategyHandler
        {
            private static Action<ConfidenceStrategyContext, string> selector = (context, value) => context.SelectStatementIntersection(value);
        }

        private class metadataConditionIntersectionStrategyHandler : metadataBaseIntersectionStrategyHandler
        {
            private static Action<ConfidenceStrategyContext, string> selector = (context, value) => context.SelectConditionIntersection(value);
        }

        private class metadataRuleIntersectionStrategyHandler : metadataBaseIntersectionStrategyHandler
        {
            private static Action<ConfidenceStrategyContext, string> selector = (context, value) => context.SelectRuleIntersection(value);
        }

        private class metadataSelectionStrategyHandler : metadataRuleSetItemHandler
        {
            public SelectionStrategyContext SelectionStrategyContext { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                sender.knowsMap.ExecuteAction(() => SelectionStrategyContext.Select((string)sender.Value));
            }
        }

        #endregion
    }
}
