/*
 * Keeps a step-stamped record of shell activity as a stack of IHistoryItem entries. Each Add
 * method wraps its arguments in a typed history item that carries the environment's current step
 * and the current Mode, and it records nothing while Mode is MessagesAfterError. ShellHistory is
 * itself an IHistoryItem whose Step is that of its last entry, so histories can nest:
 * GetStepHistory groups entries into one sub-history per step.
 */
using System;
using System.Collections.Generic;

using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shell.Inference;
using Ralsavel.Shell.Transactions;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.History
{
    public class ShellHistory : EnvironmentMessageStack<IHistoryItem>, IHistoryItem
    {
        #region Implementation

        private HistoryMode mode;

        /// <summary>
        /// Single gate used by every Add method; switching Mode to MessagesAfterError silently
        /// drops all later records until Mode changes again.
        /// </summary>
        private bool isCreationAllowed()
        {
            return Mode != HistoryMode.MessagesAfterError;
        }
        
        #endregion
        #region Interface

        /// <summary>
        /// True only for histories built by GetStepHistory, whose entries are per-step
        /// sub-histories; the flag stops them from being regrouped.
        /// </summary>
        public bool IsSortedBySteps { get; private set; }

        [KnowledgeExecutionProhibited]
        public HistoryMode Mode
        {
            get
            {
                return mode;
            }
            set
            {
                CheckKnowledgeExecution();
                mode = value;
            }
        }

        private ShellHistory(ShellEnvironment environment, IEnumerable<IHistoryItem> items, bool isSortedBySteps)
            : base(environment, false, items, false)
        {
            IsSortedBySteps = isSortedBySteps;
        }

        public ShellHistory(ShellEnvironment environment, IEnumerable<IHistoryItem> items = null)
            : this(environment, items, false)
        {
        }

        /// <summary>
        /// The cast makes the call bind to the IEnumerable constructor instead of this params
        /// overload, so the items array is passed through as one sequence.
        /// </summary>
        public ShellHistory(ShellEnvironment environment, params IHistoryItem[] items)
            : this(environment, (IEnumerable<IHistoryItem>)items)
        {
        }

        /// <summary>
        /// Groups entries by their Step into one ShellHistory per distinct step, using Step's
        /// equality as the dictionary key, and keeps the entries' relative order within each group.
        /// For entries with steps A, B, A, the result holds two sub-histories, [first, third] and
        /// [second]. Already grouped or empty histories are returned as they are, so calling this
        /// again on the result returns the same instance.
        /// </summary>
        public ShellHistory GetStepHistory()
        {
            if(IsSortedBySteps || Count == 0)
            {
                return this;
            }

            var dictionary = new Dictionary<Step, ShellHistory>();

            foreach(var item in this)
            {
                var itemStep = item.Step;

                if(dictionary.ContainsKey(itemStep))
                {
                    dictionary[itemStep].Add(item);
                }
                else
                {
                    // Each sub-history is seeded with its first entry, so its Step is defined at
                    // once.
                    dictionary.Add(itemStep, new ShellHistory(Environment, item));
                }
            }

            return new ShellHistory(Environment, dictionary.Values, true);
        }

        public void AddTransaction(ITransaction transaction, TransactionOperationType operationType)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryTransactionItem(Environment.CurrentStep, Mode, transaction, operationType));
            }
        }

        public void AddMessageBase(string message, string messagePrefix = null, HistoryMessageStreamType messageStream = HistoryMessageStreamType.Default)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryMessageBaseItem(Environment.CurrentStep, Mode, message, messagePrefix, messageStream));
            }
        }

        public void AddMessage(string message, HistoryMessageType infoType = HistoryMessageType.Info)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryMessageItem(Environment.CurrentStep, Mode, message, infoType));
            }
        }

        public void AddExceptionMessage(Exception ex)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryExceptionItem(Environment.CurrentStep, Mode, ex));
            }
        }

        public void AddWarningMessage(HistoryWarningType warningType)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryWarningItem(Environment.CurrentStep, Mode, warningType));
            }
        }

        public void AddErrorMessage(HistoryErrorType errorType)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryErrorItem(Environment.CurrentStep, Mode, errorType));
            }
        }

        public void AddCircularityMessage(int rollbackCount)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryCircularityItem(Environment.CurrentStep, Mode, rollbackCount));
            }
        }

        public void AddInfoMessage(HistoryInfoType infoType)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryInfoItem(Environment.CurrentStep, Mode, infoType));
            }
        }

        public void AddRuleMessage(HistoryRuleType ruleType, Rule rule)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryRuleItem(Environment.CurrentStep, Mode, ruleType, rule));
            }
        }

        public void AddMetaRuleMessage(HistoryMetaRuleType metaRuleType, MetaRule metaRule)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryMetaRuleItem(Environment.CurrentStep, Mode, metaRuleType, metaRule));
            }
        }

        public void AddVariableMessage(HistoryVariableType variableType, Variable variable)
        {
            if(isCreationAllowed())
            {
                // Unlike the other items, the variable item also receives the console options from
                // the environment.
                Add(new HistoryVariableItem(Environment.CurrentStep, Mode, variableType, variable, Environment.Console.Options));
            }
        }

        public void AddRuleSetMessage(HistoryRuleSetType ruleSetType, RuleSet ruleSet)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryRuleSetItem(Environment.CurrentStep, Mode, ruleSetType, ruleSet));
            }
        }

        public void AddConflictingSetMessage(HistoryConflictingSetType conflictingSetType, ConflictingSet conflictingSet)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryConflictingSetItem(Environment.CurrentStep, Mode, conflictingSetType, conflictingSet));
            }
        }

        /// <summary>
        /// Stamps the item with the step passed in rather than the current step, so steps other
        /// than the current one can be recorded.
        /// </summary>
        public void AddStep(Step step, HistoryStepType stepType)
        {
            if(isCreationAllowed())
            {
                Add(new HistoryStepItem(step, Mode, stepType));
            }
        }

        /// <summary>
        /// Records the end marker for the current step; like every Add method, it is dropped in
        /// MessagesAfterError mode.
        /// </summary>
        public void AddLastStepFinalization()
        {
            AddStep(Environment.CurrentStep, HistoryStepType.End);
        }

        /// <summary>
        /// Builds the summary text: given the last entry's text, it reports the entry count and
        /// that text, while a null lastText yields the empty-history message.
        /// </summary>
        protected override string GetMessage(string lastText)
        {
            if(lastText != null)
            {
                return string.Format("История содержит {0} записей. Последняя запись: {1}", Count, lastText);
            }

            return "В истории нет записей.";
        }

        #endregion

        #region IHistoryItem Members

        /// <summary>
        /// Lets a whole history act as an entry: its step is LastItem's step, or null when empty,
        /// which gives each per-step sub-history from GetStepHistory its step.
        /// </summary>
        public Step Step
        {
            get
            {
                return (Count == 0) ? null : LastItem.Step;
            }
        }

        #endregion
    }
}
