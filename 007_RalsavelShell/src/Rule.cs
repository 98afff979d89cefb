/*
 * Rule base whose life-cycle statements (predicate, precondition, if, then, else, postcondition,
 * initialization, completion) run through TriggerHelper. IfStatement stores the condition's
 * success and confidence and combines that confidence with the rule's own through the selected
 * strategy. ThenStatement and ElseStatement use the combined value, and PostconditionStatement
 * clears the condition part. The static Execute runs the predicate and then statement and maps the
 * success and cancel flags to a RuleExecutionType. The execution mode is mirrored into a metadata
 * item, and a nested handler maps that item's boolean back into the mode.
 */
using System;
using System.Linq;

using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Shell.History;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Transactions.Executing;

namespace Ralsavel.Shell
{
    public abstract class Rule : KnowledgeComprisingTrigger, IResettable
    {
        #region fields

        private readonly object methodCheckingObject;

        /// <summary>
        /// Set by SetSuccess, or by PostconditionStatement on trigger success, and cleared at the
        /// start of each static execution. While it is true, GetExecutionMode reports NormalCancel.
        /// </summary>
        private bool isSetSuccessExecuted;

        /// <summary>
        /// Condition confidence from the last IfStatement; PostconditionStatement sets it to Zero.
        /// </summary>
        private ConfidenceFactor conditionConfidenceFactor;
        /// <summary>
        /// Strategy-combined confidence computed in IfStatement and read by ThenStatement and
        /// ElseStatement.
        /// </summary>
        private ConfidenceFactor currentConfidenceFactor;
        // metadata items..
        private RuleExecutionMode executionMode;
        /// <summary>
        /// Metadata item mirroring executionMode; the ExecutionMode setter writes it.
        /// </summary>
        private MetadataItem executionModeItem;
        private metadataExecutionModeHandler handlerMetadataExecutionMode;

        #endregion fields

        #region private methods

        private void provideMethodAccess()
        {
            this.MethodAccessProvider = new KnowledgeMethodAccessProvider(this.methodCheckingObject);
        }

        private void initHandlers()
        {
            this.handlerMetadataExecutionMode = new metadataExecutionModeHandler { Rule = this };
        }

        private void setTransactionPoint()
        {
            this.SetTransactionsPoint();
        }

        private void setupRuleMetadata(string metadataCount, string metadataId)
        {
            this.Metadata.IncrementInt64(Knowledge.GetShellMetadata(metadataCount), 1);
            this.Metadata[Knowledge.GetShellMetadata(metadataId)] = this.RuleSet.Metadata[Knowledge.GetShellMetadata("SetId")];
        }

        private void onIncluded()
        {
            var handler = this._Included;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onSelected()
        {
            var handler = this._Selected;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onExecuted()
        {
            var handler = this._Executed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onFailed()
        {
            var handler = this._Failed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onInitialized()
        {
            var handler = this._Initialized;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onCompleted()
        {
            var handler = this._Completed;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onExecutionCanceled()
        {
            var handler = this._ExecutionCanceled;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        private void onExecutionModeChanged()
        {
            this.executionModeItem.Value = RuleExecutionModeRules.GetExecutionMode(this.executionMode);
        }

        /// <summary>
        /// Clears the per-run flags and outputs, then asks the predicate. A rejected rule sets
        /// IsConditionSuccessed and returns false without running the statement. Otherwise the
        /// statement runs and the mode decides the outcome. Cancel or AlwaysCancel sets cancel,
        /// marks the rule canceled and raises ExecutionCanceled. Any other mode, NormalCancel
        /// included, reports success only if isSetSuccessExecuted was set during the statement.
        /// Both of these paths return true.
        /// </summary>
        private static bool execute(Rule rule, Predicate<Rule> predicate, Action<Rule> statement, ref bool success, ref bool cancel)
        {
            rule.IsConditionSuccessed = false;
            rule.IsExecutionCanceled = false;
            rule.isSetSuccessExecuted = false;
            success = false;
            cancel = false;
            if (!predicate(rule))
            {
                rule.IsConditionSuccessed = true;
                return false;
            }
            statement(rule);
            var executionMode = rule.GetExecutionMode();
            if (executionMode == RuleExecutionMode.Cancel || executionMode == RuleExecutionMode.AlwaysCancel)
            {
                cancel = true;
                rule.IsExecutionCanceled = true;
                rule.onExecutionCanceled();
                return true;
            }
            success = rule.isSetSuccessExecuted;
            return true;
        }

        #endregion private methods

        #region private classes

        /// <summary>
        /// When the watched item changes, reads it as a boolean and sets the rule's ExecutionMode
        /// through RuleExecutionModeRules.
        /// </summary>
        private class metadataExecutionModeHandler : MetadataItemHandler
        {
            public Rule Rule { get; set; }

            protected override void OnValueChanged(MetadataItem sender)
            {
                this.Rule.ExecutionMode = RuleExecutionModeRules.GetExecutionMode(this.Rule.executionModeItem.ToBoolean());
            }
        }

        #endregion private classes

        #region protected properties

        public VariableLinkCollection UsingVariables { get; private set; }

        public VariableLinkCollection ThenSetVariables { get; private set; }

        public VariableLinkCollection ElseSetVariables { get; private set; }

        /// <summary>
        /// Filled by InitializationStatement from ThenSetVariables and ElseSetVariables;
        /// SetVariables returns this same collection.
        /// </summary>
        public VariableLinkCollection AllSetVariables { get; private set; }

        public VariableLinkCollection SetVariables { get { return this.AllSetVariables; } }

        #endregion protected properties

        #region events

        private EventHandler _Included;
        public event EventHandler Included
        {
            add { this._Included += value; }
            remove { this._Included -= value; }
        }

        private EventHandler _Selected;
        public event EventHandler Selected
        {
            add { this._Selected += value; }
            remove { this._Selected -= value; }
        }

        private EventHandler _Executed;
        public event EventHandler Executed
        {
            add { this._Executed += value; }
            remove { this._Executed -= value; }
        }

        private EventHandler _Failed;
        public event EventHandler Failed
        {
            add { this._Failed += value; }
            remove { this._Failed -= value; }
        }

        private EventHandler _Initialized;
        public event EventHandler Initialized
        {
            add { this._Initialized += value; }
            remove { this._Initialized -= value; }
        }

        private EventHandler _Completed;
        public event EventHandler Completed
        {
            add { this._Completed += value; }
            remove { this._Completed -= value; }
        }

        private EventHandler _ExecutionCanceled;
        public event EventHandler ExecutionCanceled
        {
            add { this._ExecutionCanceled += value; }
            remove { this._ExecutionCanceled -= value; }
        }

        #endregion events

        #region protected methods

        /// <summary>
        /// Checks run in order. A null name gives false, and the name
        /// Constants.RuleExecutionForTestName skips the other checks and gives true. Otherwise a
        /// rule that is not included in the rule set, or whose confidence is at or below Zero,
        /// gives false. A rule passing those checks without a defined statement throws.
        /// </summary>
        protected virtual bool predicateStatement()
        {
            var r = true;
            if (this.Name == null)
                r = false;
            else
                if (this.Name != Constants.RuleExecutionForTestName)
                {
                    if (!this.RuleSet.IsIncluded(this))
                        r = false;
                    else
                        if (this.ConfidenceFactor <= ConfidenceFactor.Zero)
                            r = false;
                        else
                            if (!this.IsStatementDefined)
                                throw new KnowledgeExecutionException(this.Name + ".ThenStatement is not defined");
                }
            return r;
        }

        protected virtual void preconditionStatement()
        {
        }

        /// <summary>
        /// Default returns VariableValue.Unknown, and throws when IsStatementDefined is already
        /// true.
        /// </summary>
        protected virtual VariableValue ifStatement()
        {
            var value = VariableValue.Unknown;
            if (this.IsStatementDefined)
                throw new KnowledgeExecutionException(this.Name + ".IfStatement is defined");
            return value;
        }

        protected virtual void thenStatement()
        {
        }

        protected virtual void elseStatement()
        {
        }

        protected virtual void postconditionStatement()
        {
        }

        protected virtual void initializationStatement()
        {
        }

        protected virtual void completionStatement()
        {
        }

        protected virtual void reset()
        {
        }

        #endregion protected methods

        #region properties

        public bool IsStatementDefined { get; private set; }

        public bool IsSuccess { get { return this.Trigger.IsSuccess; } }

        public bool IsConditionSuccessed { get; private set; }

        public bool IsExecutionCanceled { get; private set; }

        public RuleExecutionMode ExecutionMode
        {
            get { return this.executionMode; }
            set
            {
                this.executionMode = value;
                this.onExecutionModeChanged();
            }
        }

        public ConfidenceFactor ConfidenceFactor { get; private set; }

        public ConfidenceFactor ConditionConfidenceFactor { get { return this.conditionConfidenceFactor; } }

        public ConfidenceFactor CurrentConfidenceFactor { get { return this.currentConfidenceFactor; } }

        private static void resetMetadata(object sender, EventArgs e)
        {
            ((Rule)sender).Metadata.Reset();
        }

        #endregion properties

        #region methods

        internal void OnIncluded()
        {
            this.onIncluded();
        }

        private void setConditionParameters(bool isSuccess, ConfidenceFactor confidenceFactor)
        {
            // Passes the condition's success to the trigger as optional success and keeps its
            // confidence for getCurrentConfidenceFactor.
            this.Trigger.SetOptionalSuccess(isSuccess);
            this.conditionConfidenceFactor = confidenceFactor;
        }

        [KnowledgeExecutionProhibited]
        private void completionStatement(ShellEnvironmentAction action, HistoryRuleType ruleType)
        {
            // Runs the completion action without changing the rule name. It then writes used
            // variables with true and set variables with false to the history, skipping empty
            // collections.
            this.executeConditionStatement(action, null, ruleType);
            if (!this.UsingVariables.IsEmpty)
                this.RuleSet.History.WriteVariables(this.UsingVariables, true);
            if (!this.SetVariables.IsEmpty)
                this.RuleSet.History.WriteVariables(this.SetVariables, false);
        }

        private void executeTerminalStatement(ShellEnvironmentAction action, HistoryRuleType ruleType)
        {
            TriggerHelper.SetTerminal(() => this.Environment.ExecuteAction(action, this, this, ruleType));
        }

        private ConfidenceFactor getCurrentConfidenceFactor()
        {
            // Combines the condition confidence stored by the IfStatement callback with the rule's
            // own confidence, using RuleIntersection of the selected strategy.
            return this.RuleSet.ConfidenceStrategyContext.SelectedStrategy.RuleIntersection(ConditionConfidenceFactor, this.ConfidenceFactor);
        }

        [KnowledgeExecutionProhibited]
        private void executeConditionStatement(ShellEnvironmentAction action, string name, HistoryRuleType ruleType)
        {
            // Access is checked and a non-null execution type is required before the terminal
            // action runs; the history's current rule name changes only when a name is given.
            this.CheckMethodAccess();
            var executionType = TriggerHelper.GetExecutionType(this);
            if (executionType == null)
                throw new KnowledgeExecutionException("RuleExecutionType is null");
            this.executeTerminalStatement(action, ruleType);
            if (name != null)
                this.RuleSet.History.CurrentRuleName = name;
        }

        #endregion methods

        #region public methods

        [KnowledgeExecutionProhibited]
        public bool PredicateStatement()
        {
            return TriggerHelper.PredicateRule(this.predicateStatement);
        }

        [KnowledgeExecutionProhibited]
        public void PreconditionStatement()
        {
            this.CheckMethodAccess();
            TriggerHelper.PreconditionRule(this.RuleSet.ConfidenceStrategyContext, this.Environment, this.Metadata, this.preconditionStatement);
        }

        [KnowledgeExecutionProhibited]
        public RuleIfResult IfStatement()
        {
            // The callback stores the trigger result's success and confidence before the combined
            // confidence is computed. The result carries that combined value as then-confidence
            // and Zero as else-confidence.
            this.IsStatementDefined = TriggerHelper.IfRule(this.ifStatement, (triggerResult) => this.setConditionParameters(triggerResult.IsSuccess, triggerResult.ConfidenceFactor));
            this.currentConfidenceFactor = this.getCurrentConfidenceFactor();
            return new RuleIfResult(this, TriggerHelper.GetExecutionType(this), this.getCurrentConfidenceFactor(), ConfidenceFactor.Zero);
        }

        [KnowledgeExecutionProhibited]
        public void ThenStatement()
        {
            // Reads currentConfidenceFactor, so IfStatement must run first for it to reflect the
            // current condition; ElseStatement depends on it the same way.
            TriggerHelper.ThenRule(this.RuleSet.ConfidenceStrategyContext, () => TriggerHelper.ThenStatement(this.thenStatement), this.currentConfidenceFactor);
        }

        [KnowledgeExecutionProhibited]
        public void ElseStatement()
        {
            TriggerHelper.ElseRule(() => TriggerHelper.ElseStatement(this.elseStatement), this.currentConfidenceFactor);
        }

        [KnowledgeExecutionProhibited]
        public void PostconditionStatement()
        {
            this.CheckMethodAccess();
            // Once set, isSetSuccessExecuted stays true until the next execution, and GetExecutionMode
            // then returns NormalCancel.
            if (this.IsSuccess)
                this.isSetSuccessExecuted = true;
            TriggerHelper.PostconditionRule(this.postconditionStatement, this.Metadata);
            // From here until the next IfStatement, getCurrentConfidenceFactor works from a Zero
            // condition confidence.
            this.conditionConfidenceFactor = ConfidenceFactor.Zero;
        }

        [KnowledgeExecutionProhibited]
        public void InitializationStatement()
        {
            this.CheckMethodAccess();
            // AllSetVariables is built here, before completionStatement reads SetVariables. The
            // hook then runs as an environment action with checks ignored, and
            // TriggerHelper.InitializationRule finishes with the rule set.
            this.AllSetVariables = this.ThenSetVariables | this.ElseSetVariables;
            this.IgnoreKnowledgeExecution(() => this.Environment.ExecuteAction(() => this.initializationStatement(), this));
            TriggerHelper.InitializationRule(this.RuleSet, this);
        }

        [KnowledgeExecutionProhibited]
        public void CompletionStatement()
        {
            TriggerHelper.CompletionRule(this, this.completionStatement);
        }

        public void SetSuccess()
        {
            // Execute reports this run as Success, and GetExecutionMode switches to NormalCancel.
            this.isSetSuccessExecuted = true;
        }

        public RuleExecutionMode GetExecutionMode()
        {
            return this.isSetSuccessExecuted ? RuleExecutionMode.NormalCancel : this.executionMode;
        }

        public RuleVariableAffectType GetVariableAffectType(string variableName)
        {
            // Passes whether the variable is in the then set and in the else set;
            // RuleSet.GetVariableAffectType turns that pair into the affect type.
            return RuleSet.GetVariableAffectType(variableName, this.ThenSetVariables.Contains(variableName), this.ElseSetVariables.Contains(variableName));
        }

        [KnowledgeExecutionProhibited]
        public void Reset()
        {
            this.reset();
        }

        #endregion public methods

        internal override void Check()
        {
            base.Check();
            // After the base checks, a rule whose trigger is not terminal is rejected with an
            // exception.
            if (!this.Trigger.IsTerminal())
                throw new KnowledgeExecutionException("this rule is not terminal");
        }

        [KnowledgeExecutionProhibited]
        public static RuleExecutionType? Execute(Rule rule, Predicate<Rule> predicate)
        {
            // The statement is ThenStatement, and the executions count rises only when the
            // predicate accepts the rule. The result is null when rejected, Success when success
            // was marked, ValidationFailure when canceled, and null when neither happened.
            bool success = false, cancel = false;
            if (!Rule.execute(rule, predicate, (ruleItem) => { ruleItem.ThenStatement(); }, ref success, ref cancel))
                return null;
            rule.RuleSet.ChangeExecutionsCount();
            return success ? (RuleExecutionType?)RuleExecutionType.Success : (cancel ? (RuleExecutionType?)RuleExecutionType.ValidationFailure : null);
        }

        [KnowledgeExecutionProhibited]
        public static RuleExecutionType? Execute(Rule rule)
        {
            // The predicate accepts every rule, so a null result here means the rule ran without
            // success or cancel.
            return Rule.Execute(rule, (ruleItem) => true);
        }
    }
}
