/*
 * Records the shell's inference history as a message stack of history items. Each Add method
 * pushes one typed item, but only while the environment's history mode allows creation. The mode
 * lives in the environment's settings, so with no environment attached every Add does nothing.
 * GetStepHistory copies the slice from the step-begin item that FindIndex finds through the last
 * index into a new history. The history is itself an IHistoryItem with a null Step, so it can
 * stand where a single item is expected.
 */
using System;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Messages;
using Ralsavel.Shell.Transactions;
using Ralsavel.TextGeneration;

namespace Ralsavel.Shell.History
{
    public class ShellHistory : EnvironmentMessageStack<IHistoryItem>, IHistoryItem
    {
        /// <summary>
        /// Gates every push in this class: creation is allowed only while the Mode flags include
        /// CreationAllowed.
        /// </summary>
        bool isCreationAllowed()
        {
            return this.Mode.HasFlag(HistoryMode.CreationAllowed);
        }



        #region Свойства
        /// <summary>
        /// Reads and writes go through the environment's settings. With no environment, the getter
        /// returns ForbidCreation and the setter does nothing, so recording stays off.
        /// </summary>
        [KnowledgeExecutionProhibited]
        public HistoryMode Mode
        {
            get
            {
                return this.Environment == null ? HistoryMode.ForbidCreation : this.Environment.Settings.Options.HistoryMode;
            }

            set
            {
                if (this.Environment != null)
                {
                    this.Environment.Settings.Options.HistoryMode = value;
                }
            }
        }
        #endregion



        public ShellHistory GetStepHistory()
        {
            Contract.Ensures(Contract.Result<ShellHistory>().Count < this.Count);

            // Worked example: with 10 items and the matching Begin item at index 6, lastIndex is 9
            // and count is 9 - 6 + 1 = 4, so items 6 to 9 are taken.
            int minIndex = this.FindIndex(item => item is HistoryStepItem && ((HistoryStepItem)item).ItemType == HistoryStepType.Begin);
            int lastIndex = this.Count - 1;

            int count = lastIndex - minIndex + 1;
            // Select(item => item) only projects items to the sequence; the slice is reversed
            // before it is passed to the new history's constructor.
            var items = this.Select(item => item).Skip(minIndex).Take(count).Reverse();
            var history = new ShellHistory(items);

            return history;
        }



        public void AddTransaction(ITransaction transaction, TransactionOperationType operationType)
        {
            if (this.isCreationAllowed())
            {
                var item = new HistoryTransactionItem(transaction, operationType);
                this.Push(item);
            }
        }

        /// <summary>
        /// A non-null prefix gets a trailing newline unless it already ends with one, and a null
        /// prefix concatenates as empty. For example, prefix "Step" and message "ok" give "Step", a
        /// newline, then "ok".
        /// </summary>
        public void AddMessageBase(string message, string messagePrefix = null, HistoryMessageStreamType messageStream = HistoryMessageStreamType.Default)
        {
            if (this.isCreationAllowed())
            {
                if (messagePrefix != null && !messagePrefix.EndsWith(System.Environment.NewLine))
                {
                    messagePrefix = messagePrefix + System.Environment.NewLine;
                }

                this.Push(new HistoryMessageItem(messagePrefix + message, messageStream));
            }
        }

        /// <summary>
        /// Unlike AddMessageBase, this tags the item with a severity rather than a stream; the
        /// default severity is Info.
        /// </summary>
        public void AddMessage(string message, HistoryMessageType infoType = HistoryMessageType.Info)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryMessageItem(message, infoType));
            }
        }

        public void AddExceptionMessage(Exception ex)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryExceptionItem(ex));
            }
        }

        /// <summary>
        /// Warning, error and info items are built by HistoryMetaItemFactory from the type alone,
        /// with no step passed in.
        /// </summary>
        public void AddWarningMessage(HistoryWarningType warningType)
        {
            if (this.isCreationAllowed())
            {
                this.Push(HistoryMetaItemFactory.CreateWarningItem(warningType));
            }
        }

        public void AddErrorMessage(HistoryErrorType errorType)
        {
            if (this.isCreationAllowed())
            {
                this.Push(HistoryMetaItemFactory.CreateErrorItem(errorType));
            }
        }

        /// <summary>
        /// Records a dead end as three entries in order: a DeadEnd warning, a DeadEnd error, then
        /// an error message filled from the rollback template with the count. There is no gate here
        /// because each called method checks creation itself.
        /// </summary>
        public void AddCircularityMessage(int rollbackCount)
        {
            this.AddWarningMessage(HistoryWarningType.DeadEnd);
            this.AddErrorMessage(HistoryErrorType.DeadEnd);
            this.AddMessage(Strings.HistoryMessageRollbackTemplate.Check(rollbackCount), HistoryMessageType.Error);
        }

        public void AddInfoMessage(HistoryInfoType infoType)
        {
            if (this.isCreationAllowed())
            {
                this.Push(HistoryMetaItemFactory.CreateInfoItem(infoType));
            }
        }

        /// <summary>
        /// Rule, meta-rule, variable, rule-set and conflicting-set items all take the object first
        /// and the event type second in their constructors.
        /// </summary>
        public void AddRuleMessage(HistoryRuleType ruleType, Rule rule)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryRuleItem(rule, ruleType));
            }
        }

        public void AddMetaRuleMessage(HistoryMetaRuleType metaRuleType, MetaRule metaRule)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryMetaRuleItem(metaRule, metaRuleType));
            }
        }

        public void AddVariableMessage(HistoryVariableType variableType, Variable variable)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryVariableItem(variable, variableType));
            }
        }

        public void AddRuleSetMessage(HistoryRuleSetType ruleSetType, RuleSet ruleSet)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryRuleSetItem(ruleSet, ruleSetType));
            }
        }

        public void AddConflictingSetMessage(HistoryConflictingSetType conflictingSetType, ConflictingSet conflictingSet)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryConflictingSetItem(conflictingSet, conflictingSetType));
            }
        }

        public void AddStep(Step step, HistoryStepType stepType)
        {
            if (this.isCreationAllowed())
            {
                this.Push(new HistoryStepItem(step, stepType));
            }
        }

        /// <summary>
        /// Pushes the final step item built by HistoryStepItem.CreateFinalItem; no step is passed
        /// in.
        /// </summary>
        public void AddLastStepFinalization()
        {
            if (this.isCreationAllowed())
            {
                this.Push(HistoryStepItem.CreateFinalItem());
            }
        }



        #region ShellHistory
        /// <summary>
        /// Returns lastText unchanged, so the history keeps its text; StepStack, by contrast,
        /// returns an empty string.
        /// </summary>
        protected override string GetMessage(string lastText)
        {
            return lastText;
        }
        #endregion



        #region IHistoryItem
        /// <summary>
        /// As an IHistoryItem, the whole history is tied to no step, so Step is always null.
        /// </summary>
        public Step Step
        {
            get { return null; }
        }
        #endregion
    }
}
