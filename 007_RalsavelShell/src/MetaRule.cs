/*
 * Meta-rule base whose if, then and else hooks run through TriggerHelper and record terminal
 * actions for the current rule. A caller uses IfStatement followed by ThenStatement or
 * ElseStatement, or the static Execute, which stores the rule and priority and runs the sequence
 * itself. Priority changes made by the hooks are accepted only while a then or else statement
 * runs. The result is passed back through the caller's ref argument.
 */
using System;

using Ralsavel.Shell.History;
using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
    public abstract class MetaRule : KnowledgeComprisingTrigger, IResettable
    {
        #region fields

        private readonly object methodCheckingObject;
        private long priority;

        #endregion fields

        #region private methods

        private void provideMethodAccess()
        {
            this.MethodAccessProvider = new KnowledgeMethodAccessProvider(this.methodCheckingObject);
        }

        private void setupMetaRuleMetadata(string metadataCount)
        {
            this.Metadata.IncrementInt64(Knowledge.GetShellMetadata(metadataCount), 1);
        }

        private static void resetMetadata(object sender, EventArgs e)
        {
            ((MetaRule)sender).Metadata.Reset();
        }

        #endregion private methods

        #region protected properties

        protected Rule CurrentRule { get; private set; }

        protected bool AllowPriorityChanging { get; private set; }
        
        #endregion protected properties

        #region events
        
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

        #endregion events

        #region protected methods

        /// <summary>
        /// Default condition returns true, but throws when the trigger already reports success
        /// while no if statement is defined.
        /// </summary>
        protected virtual bool ifStatement()
        {
            var r = true;
            if (this.IsSuccess && !this.IsStatementDefined)
                throw new KnowledgeExecutionException(this.Name + ".IfStatement is not defined");
            return r;
        }

        protected virtual void thenStatement()
        {
        }

        protected virtual void elseStatement()
        {
        }

        protected virtual void initializationStatement()
        {
        }

        /// <summary>
        /// Default dispatch runs thenStatement on trigger success, otherwise elseStatement.
        /// </summary>
        protected virtual void thenElseStatement()
        {
            if (this.IsSuccess)
                this.thenStatement();
            else
                this.elseStatement();
        }

        protected virtual void reset()
        {
        }

        #endregion protected methods

        #region properties

        public bool IsStatementDefined { get; private set; }

        public bool IsSuccess { get { return this.Trigger.IsSuccess; } }

        /// <summary>
        /// Writes are ignored unless AllowPriorityChanging is true, which holds only inside
        /// ThenStatement and ElseStatement.
        /// </summary>
        protected long Priority
        {
            get { return this.priority; }
            set { if (this.AllowPriorityChanging) { this.priority = value; } }
        }

        #endregion properties

        #region methods

        private void executeTerminalStatement(ShellEnvironmentAction action, HistoryMetaRuleType metaRuleType)
        {
            // Runs the action through Environment.ExecuteAction with this meta-rule, the current
            // rule and the history type, inside TriggerHelper.SetTerminal.
            TriggerHelper.SetTerminal(() => this.Environment.ExecuteAction(action, this, this.CurrentRule, metaRuleType));
        }

        [KnowledgeExecutionProhibited]
        private void thenElseStatement(ShellEnvironmentAction action, HistoryMetaRuleType metaRuleType, Rule rule, ref long priority)
        {
            // Checks method access before the branch, then records an empty terminal action under
            // the given history type.
            this.CheckMethodAccess();
            if (this.IsSuccess)
                this.ThenStatement(rule, ref priority);
            else
                this.ElseStatement(rule, ref priority);
            this.executeTerminalStatement(action, metaRuleType);
        }

        #endregion methods

        #region public methods

        [KnowledgeExecutionProhibited]
        public bool IfStatement(Rule rule, long priority)
        {
            // Stores the rule and priority first so terminal actions refer to this rule. The
            // result is the trigger's IsSuccess after an empty terminal action is recorded.
            this.priority = priority;
            this.CurrentRule = rule;
            this.IsStatementDefined = TriggerHelper.IfStatement(this.ifStatement);
            this.executeTerminalStatement(() => { }, HistoryMetaRuleType.IfStatement);
            return this.IsSuccess;
        }

        [KnowledgeExecutionProhibited]
        public void ThenStatement(Rule rule, ref long priority)
        {
            // Example: with 5 passed in, a thenStatement assigning Priority = 10 makes the
            // caller's priority 10; without an assignment, 5 is written back. The rule's metadata
            // is then copied into this metadata.
            this.AllowPriorityChanging = true;
            TriggerHelper.ThenStatement(() => { this.thenStatement(); });
            this.AllowPriorityChanging = false;
            priority = this.priority;
            this.Metadata.TakeFrom(rule.Metadata);
        }

        [KnowledgeExecutionProhibited]
        public void ElseStatement(Rule rule, ref long priority)
        {
            // Same priority window and write-back as ThenStatement, with elseStatement as the
            // hook.
            this.AllowPriorityChanging = true;
            TriggerHelper.ElseStatement(() => { this.elseStatement(); });
            this.AllowPriorityChanging = false;
            priority = this.priority;
            this.Metadata.TakeFrom(rule.Metadata);
        }

        [KnowledgeExecutionProhibited]
        public void InitializationStatement()
        {
            // The hook runs as an environment action for this meta-rule with execution checks
            // ignored.
            this.IgnoreKnowledgeExecution(() => { this.Environment.ExecuteAction(() => this.initializationStatement(), this); });
        }

        [KnowledgeExecutionProhibited]
        public void CompletionStatement()
        { // no statements
        }

        #endregion public methods

        public void Reset()
        {
            this.reset();
        }

        [KnowledgeExecutionProhibited]
        public static bool Execute(MetaRule metaRule, Rule rule, ref long priority)
        {
            // Calls the protected ifStatement directly, not IfStatement, so CurrentRule and the
            // stored priority are set here.
            metaRule.priority = priority;
            metaRule.CurrentRule = rule;
            // A false result skips the then and else hooks and the terminal action; the default
            // ifStatement never returns false.
            if (!metaRule.ifStatement())
                return false;
            // The caller's priority goes by reference, so a value set by the hook comes back to
            // the caller.
            metaRule.thenElseStatement(() => { }, HistoryMetaRuleType.IfStatement, rule, ref priority);
            return true;

        }
    }
}
