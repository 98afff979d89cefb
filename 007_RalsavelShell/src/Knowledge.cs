/*
 * Base for knowledge units such as rules: it holds a name, description, environment and metadata,
 * and gives derived classes helpers over the environment's transactions, rule set and console.
 * Metadata is set up in two stages. The constructor copies the given metadata into a fresh
 * ShellMetadata, and FinishMetadataSetup, raised through MetadataResetHandler unless setup is
 * delayed, copies it once more with the info provider moved across. SetTransactionsPoint records
 * how many transactions arrived since the previous point, and the fixed-transaction helpers read
 * that window. All console members forward to Environment.MessageConsole.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Metadata;
using Ralsavel.Shell.Transactions;
using Ralsavel.Shell.Transactions.Executing;
using System;
using System.Linq;
using System.Collections.Generic;

namespace Ralsavel.Shell
{
    public abstract class Knowledge : Shell.Console.IConsoleMethods
    {
        /// <summary>
        /// Total transaction count seen at the last SetTransactionsPoint call.
        /// </summary>
        private int transactionsCount;
        /// <summary>
        /// True once FinishMetadataSetup has completed a copy; ResetMetadata clears it.
        /// </summary>
        private bool isMetadataSet;

        /// <summary>
        /// Metadata passed to the constructor, held until FinishMetadataSetup copies it and sets
        /// this field to null.
        /// </summary>
        private ShellMetadata settingMetadata;
        private KnowledgeMethodAccessProvider methodAccessProvider;

        /// <summary>
        /// Provider attached to Metadata. FinishMetadataSetup moves it to settingMetadata during
        /// the copy and back afterwards.
        /// </summary>
        private readonly KnowledgeMetadataInfoProvider shellInfoProvider;

        public string Name { get; private set; }

        public string Description { get; private set; }

        public ShellEnvironment Environment { get; private set; }

        public RuleSet RuleSet { get { return this.Environment.RuleSet; } }

        public ShellMetadata Metadata { get; private set; }

        [KnowledgeExecutionProhibited]
        protected KnowledgeMethodAccessProvider MethodAccessProvider
        {
            get { return this.methodAccessProvider; }
            // Assigning null installs a new default KnowledgeMethodAccessProvider, so this
            // property never returns null.
            set { this.methodAccessProvider = value ?? new KnowledgeMethodAccessProvider(); }
        }

        [KnowledgeExecutionProhibited]
        private TransactionStack fixedTransactionsHelper()
        {
            // Takes the first LastTransactionsCount entries of the manager's LastTransactions, the
            // window marked by the latest SetTransactionsPoint.
            return new TransactionStack(this.Environment.TransactionManager.LastTransactions.Take(this.LastTransactionsCount));
        }

        /// <summary>
        /// Number of transactions added between the two most recent SetTransactionsPoint calls;
        /// zero until the first call.
        /// </summary>
        protected int LastTransactionsCount { get; private set; }

        public int ShellValuesLimit
        {
            get { return Environment.ValuesLimit; }
            set { Environment.ValuesLimit = value; }
        }

        public ConfidenceFactor FullPrecisionFactor { get { return Environment.FullPrecisionFactor; } }

        private EventHandler _MetadataResetHandler;
        protected event EventHandler MetadataResetHandler
        {
            add { this._MetadataResetHandler += value; }
            remove { this._MetadataResetHandler -= value; }
        }

        /// <summary>
        /// The info provider is created first because Metadata is built around it. The initial
        /// TakeFrom runs inside IgnoreKnowledgeExecution, so IsIgnoringKnowledgeExecution is true
        /// for the whole copy. The handler registered next is raised directly at the end. It
        /// finishes metadata setup now unless isMetadataSetupDelayed is set; in that case setup
        /// waits for a later FinishMetadataSetup call.
        /// </summary>
        protected Knowledge(string name, string description, ShellEnvironment environment, ShellMetadata metadata, bool isMetadataSetupDelayed = false)
        {
            this.shellInfoProvider = new KnowledgeMetadataInfoProvider(this);
            this.methodAccessProvider = new KnowledgeMethodAccessProvider();
            this.Name = name;
            this.Description = description;
            this.Environment = environment;
            this.Metadata = new ShellMetadata(this.shellInfoProvider);
            this.settingMetadata = metadata;
            this.IgnoreKnowledgeExecution(() => { this.Metadata.TakeFrom(metadata); });
            this.MetadataResetHandler += (sender, e) => { if (!isMetadataSetupDelayed) this.FinishMetadataSetup(); };
            this._MetadataResetHandler(this, EventArgs.Empty);
        }

        [KnowledgeExecutionProhibited]
        public void ResetMetadata()
        {
            this.isMetadataSet = false;
            if (this._MetadataResetHandler != null)
                this._MetadataResetHandler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Performs at most one copy. It detaches the provider from Metadata, attaches it to the
        /// pending metadata and takes its values. It then drops the pending reference and
        /// reattaches the provider to Metadata.
        /// </summary>
        protected void FinishMetadataSetup()
        {
            if (this.isMetadataSet || this.settingMetadata == null)
                return;
            this.Metadata.SetInfoProvider(null);
            this.settingMetadata.SetInfoProvider(this.shellInfoProvider);
            this.Metadata.TakeFrom(this.settingMetadata);
            this.settingMetadata = null;
            this.Metadata.SetInfoProvider(this.shellInfoProvider);
            this.isMetadataSet = true;
        }

        internal bool IsIgnoringKnowledgeExecution { get; private set; }

        /// <summary>
        /// The flag is true only while action runs. CheckKnowledgeExecution throws unless the flag
        /// is set, so guarded work must run through this method.
        /// </summary>
        internal void IgnoreKnowledgeExecution(Action action)
        {
            this.IsIgnoringKnowledgeExecution = true;
            action();
            this.IsIgnoringKnowledgeExecution = false;
        }

        /// <summary>
        /// Runs RuleSet.OnCheck first. It then throws KnowledgeExecutionException unless called
        /// inside IgnoreKnowledgeExecution.
        /// </summary>
        internal virtual void Check()
        {
            this.RuleSet.OnCheck();
            this.CheckKnowledgeExecution();
        }

        [KnowledgeExecutionProhibited]
        protected void CheckKnowledgeExecution()
        {
            if (!this.IsIgnoringKnowledgeExecution)
                throw new KnowledgeExecutionException("a statement for changing knowledge execution mode is not defined");
        }

        [KnowledgeExecutionProhibited]
        protected void SetTransactionsPoint()
        {
            // Example: with 7 transactions at the previous point and 10 now, LastTransactionsCount
            // becomes 3 and the stored total becomes 10.
            this.LastTransactionsCount = this.Environment.TransactionManager.TransactionsCount - this.transactionsCount;
            this.transactionsCount = this.Environment.TransactionManager.TransactionsCount;
        }

        [KnowledgeExecutionProhibited]
        protected void IgnoreFixedTransactions()
        {
            // Marks a new point first so the window is current. It then lets RuleSet check the
            // mode under the label fixed transactions, and calls ChangeWithoutAct(0) with
            // execution checks ignored.
            this.SetTransactionsPoint();
            this.RuleSet.CheckKnowledgeExecution("fixed transactions");
            this.IgnoreKnowledgeExecution(() => { this.Environment.ChangeWithoutAct(0); });
        }

        [KnowledgeExecutionProhibited]
        protected IEnumerable<ITransaction> GetFixedTransactions()
        {
            // Yields transactions only when the rule set uses fixed transactions and the last
            // window is non-empty, keeping those with Sequence above zero. Otherwise it returns
            // the shared empty array.
            if (this.RuleSet.IsFixedTransactions && this.LastTransactionsCount > 0)
                return this.fixedTransactionsHelper().Where((transaction) => { return transaction.Sequence > 0; });
            return Knowledge.emptyTransactions;
        }

        [KnowledgeExecutionProhibited]
        protected void ExecuteTerminalStatement(ShellEnvironmentAction statement)
        {
            // The statement runs through Environment.ExecuteAction inside
            // TriggerHelper.SetTerminal.
            TriggerHelper.SetTerminal(() => { this.Environment.ExecuteAction(statement); });
        }

        [KnowledgeExecutionProhibited]
        protected void CheckTransactions(string statementName)
        {
            // Applies only when RuleSet.CheckTransactions is set. The recorded transactions
            // outside the fixed window must number exactly
            // Environment.Action.LastTransactionsCount, or the exception names the statement.
            if (this.RuleSet.CheckTransactions)
            {
                var recordTransactions = this.Environment.TransactionManager.LastTransactions;
                if (TransactionStack.Subtract(recordTransactions, this.fixedTransactionsHelper()).Count() != this.Environment.Action.LastTransactionsCount)
                    throw new KnowledgeExecutionException("the transactions record is corrupted in " + statementName + ": unregistered transactions in MetaRule");
            }
        }

        protected void CheckMethodAccess()
        {
            TriggerHelper.CheckMethodAccess(this.MethodAccessProvider);
        }

        /// <summary>
        /// Shared empty result for GetFixedTransactions, so no array is created per call.
        /// </summary>
        private static readonly IEnumerable<ITransaction> emptyTransactions = new ITransaction[] { };

        [KnowledgeExecutionProhibited]
        protected IEnumerable<KnowledgeDomainLink> GetVariableDomainsFromFixedTransactions()
        {
            // Returns nothing unless the rule set adds domains. Otherwise it keeps variable
            // changes in the fixed window whose previous value was null or unknown and whose new
            // value is known. It returns those variables' domain links, evaluated lazily when
            // enumerated.
            if (!this.RuleSet.IsAddingDomains)
                return Enumerable.Empty<KnowledgeDomainLink>();
            var variableTransactionLinks = Transaction.GetVariableTransactionLinks(this.fixedTransactionsHelper())
                .Where((variableTransaction) => { return (variableTransaction.PreviousValue == null || !variableTransaction.PreviousValue.IsKnown()) && variableTransaction.NewValue.IsKnown(); });
            return variableTransactionLinks.Select((variableTransaction) => { return variableTransaction.Variable; }).SelectMany((variable) => { return variable.KnowledgeDomainLinks; });
        }

        [KnowledgeExecutionProhibited]
        protected void AddVariableDomainsFromFixedTransactions()
        {
            // Same filter as GetVariableDomainsFromFixedTransactions, but without the
            // IsAddingDomains check.
            var variableTransactionLinks = Transaction.GetVariableTransactionLinks(this.fixedTransactionsHelper())
                .Where((variableTransaction) => { return (variableTransaction.PreviousValue == null || !variableTransaction.PreviousValue.IsKnown()) && variableTransaction.NewValue.IsKnown(); });
            var variableDomainLinks = variableTransactionLinks.Select((variableTransaction) => { return variableTransaction.Variable; }).SelectMany((variable) => { return variable.KnowledgeDomainLinks; });
            // Each link contributes its base domains through GetBaseKnowledgeDomains into this
            // set. A domain reached from several variables is therefore added to the rule set
            // once, with false as the second argument.
            var variableDomains = new HashSet<KnowledgeDomain>();
            foreach (var link in variableDomainLinks)
                link.KnowledgeDomain.GetBaseKnowledgeDomains(variableDomains);
            foreach (var domain in variableDomains)
                this.RuleSet.AddKnowledgeDomain(domain, false);
        }

        // statements //

        protected static VariableConfidenceValue CF(long value, ConfidenceFactor confidenceFactor)
        {
            // The CF overloads forward to each value type's CF extension; the forms without a
            // confidence factor omit that argument.
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(long value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(double value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(double value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(bool value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(bool value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(string value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(string value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(decimal value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(decimal value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(DateTime value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(DateTime value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(TimeSpan value, ConfidenceFactor confidenceFactor)
        {
            return value.CF(confidenceFactor);
        }

        protected static VariableConfidenceValue CF(TimeSpan value)
        {
            return value.CF();
        }

        protected static VariableConfidenceValue CF(VariableValue value)
        {
            return value.CF();
        }

        /// <summary>
        /// Builds a VariableValue of the given type with one version per custom value, holding its
        /// GetValue result and confidence factor. The string form uses Variable.DefaultTypeSpace,
        /// and GroupAuto passes a null type.
        /// </summary>
        protected static VariableValue Group(VariableType variableType, params VariableCustomValue[] values)
        {
            return group(variableType, values);
        }

        protected static VariableValue Group(string variableType, params VariableCustomValue[] values)
        {
            return group(new VariableType(Variable.DefaultTypeSpace, variableType), values);
        }

        protected static VariableValue GroupAuto(params VariableCustomValue[] values)
        {
            return group(null, values);
        }

        private static VariableValue group(VariableType variableType, params VariableCustomValue[] values)
        {
            return new VariableValue(variableType, values.Select((customValue) => { return new VariableVersion(customValue.GetValue(), customValue.GetConfidenceFactor()); }).ToArray());
        }

        protected static bool And(VariableValue value1, VariableValue value2)
        {
            return value1.And(value2);
        }

        protected static bool Or(VariableValue value1, VariableValue value2)
        {
            return value1.Or(value2);
        }

        public bool IsKnown(string name)
        {
            // True when RuleSet.Variables, indexed by name with false as the second argument,
            // returns a non-null entry.
            return this.RuleSet.Variables[name, false] != null;
        }

        /// <summary>
        /// All console members from here forward unchanged to Environment.MessageConsole, so output
        /// follows that console's options and writers.
        /// </summary>
        public void Print(string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.Print(message, arg);
        }

        public void PrintLine(string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.PrintLine(message, arg);
        }

        public void Error(string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.Error(message, arg);
        }

        public void PrintValue(string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.PrintValue(message, value, arg);
        }

        public void PrintValueLine(string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.PrintValueLine(message, value, arg);
        }

        public void ErrorValue(string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.ErrorValue(message, value, arg);
        }

        public void Print(object arg)
        {
            this.Environment.MessageConsole.Print(arg);
        }

        public void PrintLine(object arg)
        {
            this.Environment.MessageConsole.PrintLine(arg);
        }

        public void Error(object arg)
        {
            this.Environment.MessageConsole.Error(arg);
        }

        public void PrintValue(VariableValue value)
        {
            this.Environment.MessageConsole.PrintValue(value);
        }

        public void PrintValueLine(VariableValue value)
        {
            this.Environment.MessageConsole.PrintValueLine(value);
        }

        public void ErrorValue(VariableValue value)
        {
            this.Environment.MessageConsole.ErrorValue(value);
        }

        public VariableValue Input(VariableType variableType, string message = null, params object[] arg)
        {
            return this.Environment.MessageConsole.Input(variableType, message, arg);
        }

        /// <summary>
        /// Turns the type name into a VariableType in Variable.DefaultTypeSpace before forwarding.
        /// </summary>
        public VariableValue Input(string variableType, string message = null, params object[] arg)
        {
            return this.Input(new VariableType(Variable.DefaultTypeSpace, variableType), message, arg);
        }

        public void Print(Shell.Console.ConsoleOptions options, string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.Print(options, message, arg);
        }

        public void PrintLine(Shell.Console.ConsoleOptions options, string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.PrintLine(options, message, arg);
        }

        public void Error(Shell.Console.ConsoleOptions options, string message = null, params object[] arg)
        {
            this.Environment.MessageConsole.Error(options, message, arg);
        }

        public void PrintValue(Shell.Console.ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.PrintValue(options, message, value, arg);
        }

        public void PrintValueLine(Shell.Console.ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.PrintValueLine(options, message, value, arg);
        }

        public void ErrorValue(Shell.Console.ConsoleOptions options, string message, VariableValue value, params object[] arg)
        {
            this.Environment.MessageConsole.ErrorValue(options, message, value, arg);
        }

        public void Print(Shell.Console.ConsoleOptions options, object arg)
        {
            this.Environment.MessageConsole.Print(options, arg);
        }

        public void PrintLine(Shell.Console.ConsoleOptions options, object arg)
        {
            this.Environment.MessageConsole.PrintLine(options, arg);
        }

        public void Error(Shell.Console.ConsoleOptions options, object arg)
        {
            this.Environment.MessageConsole.Error(options, arg);
        }

        public void PrintValue(Shell.Console.ConsoleOptions options, VariableValue value)
        {
            this.Environment.MessageConsole.PrintValue(options, value);
        }

        public void PrintValueLine(Shell.Console.ConsoleOptions options, VariableValue value)
        {
            this.Environment.MessageConsole.PrintValueLine(options, value);
        }

        public void ErrorValue(Shell.Console.ConsoleOptions options, VariableValue value)
        {
            this.Environment.MessageConsole.ErrorValue(options, value);
        }

        public VariableValue Input(Shell.Console.ConsoleOptions options, VariableType variableType, string message = null, params object[] arg)
        {
            return this.Environment.MessageConsole.Input(options, variableType, message, arg);
        }

        public VariableValue Input(Shell.Console.ConsoleOptions options, string variableType, string message = null, params object[] arg)
        {
            return this.Input(options, new VariableType(Variable.DefaultTypeSpace, variableType), message, arg);
        }

        public static bool IsKnown(VariableValue value)
        {
            // Only tests for null; any existing VariableValue counts as known, whatever its
            // versions.
            return value != null;
        }

        public override string ToString()
        {
            // Formats as name, a colon and a space, then description; for example, Rule1: checks
            // input.
            return this.Name + ": " + this.Description;
        }

        public static ConfidenceFactor GetValidConfidenceFactor(ConfidenceFactor confidenceFactor)
        {
            // Validates against ConfidenceFactor.FullPrecision. The overload taking a knowledge
            // uses that knowledge's FullPrecisionFactor instead, and both go through
            // TriggerHelper.ValidateConfidenceFactor.
            return getValidConfidenceFactor(confidenceFactor, ConfidenceFactor.FullPrecision);
        }

        public static ConfidenceFactor GetValidConfidenceFactor(Knowledge knowledge, ConfidenceFactor confidenceFactor)
        {
            return getValidConfidenceFactor(confidenceFactor, knowledge.FullPrecisionFactor);
        }

        private static ConfidenceFactor getValidConfidenceFactor(ConfidenceFactor confidenceFactor, ConfidenceFactor fullPrecisionFactor)
        {
            return TriggerHelper.ValidateConfidenceFactor(confidenceFactor, fullPrecisionFactor);
        }

        public static string GetShellMetadata(string name, params string[] namespaces)
        {
            // Example: name Count with no namespaces gives VariableType.ToFullName of
            // ShellConsoleName followed by .Count.
            return VariableType.ToFullName(KnowledgeMetadataInfoProvider.ShellConsoleName, namespaces) + "." + name;
        }

        public static bool IsCorrectType(VariableType variableType, object obj)
        {
            return variableType.IsCorrectType(obj);
        }

        public static void CheckObjectType(VariableType variableType, object obj)
        {
            variableType.CheckObjectType(obj);
        }
    }
}
