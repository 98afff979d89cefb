/*
 * Message stacks merge the messages of their items into one text and report a time taken from a
 * supplied delegate. MessageStack joins each item's GetMessage with newlines and passes the result
 * through the virtual GetMessage(string) hook, which returns it unchanged by default.
 * EnvironmentMessageStack ties a stack to a ShellEnvironment. Its time is the current step's time,
 * or DateTime.MinValue when there is no step. When the stack was built with
 * canCheckKnowledgeExecution, each push, pop, clear and item check first calls the environment's
 * knowledge execution check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Messages
{
	public class MessageStack<T>: ObjectStack<T>, IMessageProvider
		where T: IMessageProvider
	{
		private Func<DateTime> getDateTime;

		protected void SetGetDateTime(Func<DateTime> getDateTime)
		{
			Contract.Requires<ArgumentNullException>(getDateTime != null);

			this.getDateTime = getDateTime;
		}

		protected virtual string GetMessage(string lastText)
		{
			return (lastText);
		}

		public DateTime DateTime
		{
			get
			{
				// The delegate is called on every read, so the value follows whatever the delegate
				// reads. SetGetDateTime must have run before the first read.
				return (getDateTime());
			}
		}

		public string GetMessage()
		{
			return (GetMessage(string.Join(Environment.NewLine, this.Select(item => item.GetMessage()))));
		}
	}

	[KnowledgeExecutionProhibitedCollection]
	public abstract class EnvironmentMessageStack<T>: MessageStack<T>
		where T: IMessageProvider
	{
		private readonly ShellEnvironment environment;

		private readonly bool canCheckKnowledgeExecution;

		private DateTime getDateTime()
		{
			return (environment.CurrentStep == null ? DateTime.MinValue : environment.CurrentStep.DateTime);
		}

		protected bool CanCheckKnowledgeExecution
		{
			get
			{
				return (canCheckKnowledgeExecution);
			}
		}

		[KnowledgeExecutionProhibited]
		protected void CheckKnowledgeExecution()
		{
			// When canCheckKnowledgeExecution is false, mutations go straight to the base class
			// with no check.
			if (CanCheckKnowledgeExecution)
				environment.CheckKnowledgeExecution();
		}

		protected EnvironmentMessageStack(ShellEnvironment environment, bool canCheckKnowledgeExecution, IEnumerable<T> items = null, bool isReadOnly = false)
			: base(items, isReadOnly)
		{
			Contract.Requires<ArgumentNullException>(environment != null);

			this.environment = environment;
			this.canCheckKnowledgeExecution = canCheckKnowledgeExecution;
			SetGetDateTime(getDateTime);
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
	}
}
