/*
 * Stack of steps that can undo the most recent ones: RollbackLast pops a step and calls its
 * Rollback, once per count. A count of 0 pops nothing. The stack's message text is always empty.
 */
using System;
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell
{
    public sealed class StepStack : EnvironmentMessageStack<Step>
    {
        public void RollbackLast(int count = 1)
        {
            Contract.Requires<ArgumentOutOfRangeException>(count >= 0);
            Contract.Requires(this.Count > 0);

            for (int i = 0; i < count; i++)
            {
                var step = this.Pop();
                step.Rollback();
            }
        }

        [KnowledgeExecutionProhibited]
        protected override void PushItem(Step item)
        {
            base.PushItem(item);
        }

        protected override string GetMessage(string lastText)
        {
            return string.Empty;
        }
    }
}
