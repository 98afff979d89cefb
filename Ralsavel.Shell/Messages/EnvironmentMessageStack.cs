/*
 * A message stack tied to a shell environment. Every push, pop, clear and item check calls the
 * environment's knowledge-execution check, but only when the stack was built with
 * canCheckKnowledgeExecution set. The stack also installs the base stack's timestamp source, which
 * takes the time of the environment's last step, or the current local time when there are no
 * steps.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.Shell.Messages
{
    [KnowledgeExecutionProhibitedCollection]
    public abstract class EnvironmentMessageStack<T>
        : MessageStack<T>
        where T : IMessageProvider
    {
        #region Property Environment

        private readonly ShellEnvironment environment;
        public ShellEnvironment Environment
        {
            get { return environment; }
        }

        #endregion

        #region Property CanCheckKnowledgeExecution

        private readonly bool canCheckKnowledgeExecution;
        protected bool CanCheckKnowledgeExecution
        {
            get { return canCheckKnowledgeExecution; }
        }

        #endregion

        /// <summary>
        /// The base constructor runs before these fields are assigned. If it calls any override
        /// below, canCheckKnowledgeExecution is still false at that point, so no environment check
        /// runs during construction.
        /// </summary>
        protected EnvironmentMessageStack(ShellEnvironment environment, bool canCheckKnowledgeExecution, IEnumerable<T> items = null, bool isReadOnly = false)
            : base(items, isReadOnly)
        {
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");
            this.environment = environment;
            this.canCheckKnowledgeExecution = canCheckKnowledgeExecution;
            // MessageStack accepts a time source only once, so subclasses cannot replace this one.
            SetGetDateTime(getDateTime);
        }

        private DateTime getDateTime()
        {
            // Uses the latest step's time so that stack timestamps follow the step timeline. A
            // null LastItem, meaning no steps yet, falls back to DateTime.Now.
            Step step = environment.Steps.LastItem;
            if (step == null)
                return DateTime.Now;
            return step.DateTime;
        }

        [KnowledgeExecutionProhibited]
        protected override void ClearItems()
        {
            CheckKnowledgeExecution();
            base.ClearItems();
        }

        [KnowledgeExecutionProhibited]
        protected override T PopItem()
        {
            CheckKnowledgeExecution();
            return base.PopItem();
        }

        [KnowledgeExecutionProhibited]
        protected override void PushItem(T item)
        {
            CheckKnowledgeExecution();
            base.PushItem(item);
        }

        [KnowledgeExecutionProhibited]
        protected override void CheckItems(IEnumerable<T> items)
        {
            CheckKnowledgeExecution();
            base.CheckItems(items);
        }

        [KnowledgeExecutionProhibited]
        protected void CheckKnowledgeExecution()
        {
            // When the flag is false, all four overrides skip the environment check entirely.
            if (CanCheckKnowledgeExecution)
                Environment.CheckKnowledgeExecution();
        }
    }
}
