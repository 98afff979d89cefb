/*
 * Counts the restarts of an environment against MaxCount, which starts at 1 and must stay
 * positive. IncreaseRestarts returns false once Count reaches MaxCount and otherwise counts one
 * more restart. With MaxCount 1, the first call returns true and the next returns false until
 * Reset sets Count back to 0.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
	public sealed class ShellRestartParameters: IResettable
	{
		private int maxCount;

		public ShellEnvironment Environment
		{
			get;
			private set;
		}

		public int Count
		{
			get;
			private set;
		}

		public int MaxCount
		{
			get
			{
				return (maxCount);
			}

			set
			{
				Contract.Requires<ArgumentOutOfRangeException>(value > 0, "value > 0");

				maxCount = value;
			}
		}

		public ShellRestartParameters(ShellEnvironment environment)
		{
			Contract.Requires<ArgumentNullException>(environment != null, "environment != null");

			Environment = environment;
			maxCount = 1;
		}

		[KnowledgeExecutionProhibited]
		public bool IncreaseRestarts()
		{
			Environment.CheckKnowledgeExecution();

			if (Count >= MaxCount)
				return (false);

			++Count;

			return (true);
		}

		public void SetNoRestarts()
		{
			// Sets Count to -1 without the knowledge execution check that Reset and
			// IncreaseRestarts make.
			Count = -1;
		}

		[KnowledgeExecutionProhibited]
		public void Reset()
		{
			Environment.CheckKnowledgeExecution();

			Count = 0;
		}
	}
}
