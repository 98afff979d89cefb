/*
 * Wraps a rollback count in a warning history entry whose text is built from that count.
 * GetCircularityString rejects zero or negative counts, so in that case the base constructor call
 * throws before RollbackCount is set.
 */
using System;

using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
	public sealed class HistoryCircularityItem : HistoryMessageItem
	{
		public int RollbackCount
		{
			get;
			private set;
		}

		public HistoryCircularityItem(Step step, HistoryMode mode, int rollbackCount)
			: base(step, mode, GetCircularityString(rollbackCount), HistoryMessageType.Warning)
		{
			RollbackCount = rollbackCount;
		}

		public static string GetCircularityString(int rollbackCount)
		{
			if (rollbackCount <= 0)
				throw new ArgumentOutOfRangeException("rollbackCount");

			return ("Обнаружено зацикливание, производится откат на " + rollbackCount + " шагов.");
		}
	}
}
