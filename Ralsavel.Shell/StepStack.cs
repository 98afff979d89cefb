using System;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Стек шагов выполнения окружения; последний шаг является текущим.
	/// </summary>
	public sealed class StepStack : EnvironmentMessageStack<Step>
	{
		public StepStack(ShellEnvironment environment)
			: base(environment, true, null, false)
		{
		}

		/// <summary>
		/// Откатывает транзакции указанного количества последних шагов и удаляет эти шаги.
		/// </summary>
		[KnowledgeExecutionProhibited]
		public void RollbackLast(int count = 1)
		{
			if (count < 0 || count > Count)
				throw new ArgumentOutOfRangeException("count");

			for (int i = 0; i < count; i++)
			{
				// The step is rolled back while it is still current, so whatever the undo records
				// lands in its own (rolling back) stack and is dropped.
				LastItem.Rollback();
				RemoveLast();
			}
		}

		protected override string GetMessage(string lastText)
		{
			if (!ReferenceEquals(lastText, null))
				return String.Format("Стек шагов содержит {0} элементов. Последний шаг: {1}", Count, lastText);

			return "Стек шагов пуст.";
		}
	}
}
