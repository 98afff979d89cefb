/*
 * Records a change of a goal's achieved flag so that it can be undone. The flag as it stands when
 * the transaction is built becomes the rollback target, so the transaction must be created before
 * the flag is changed.
 */
using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Transactions
{
	/// <summary>
	/// Транзакция цели.
	/// </summary>
	public sealed class GoalTransaction : Transaction
	{
		/// <summary>
		/// Turns the flag into the Russian word used in the message: false gives "not achieved",
		/// true gives "achieved".
		/// </summary>
		private static string getIsAchievedString(bool isAchieved)
		{
			if (!isAchieved)
			{
				return "не достигнута";
			}

			return "достигнута";
		}

		public Goal Goal { get; private set; }
		public bool PreviousIsAchieved { get; private set; }
		public bool NewIsAchieved { get; private set; }

		public GoalTransaction(
			TransactionStack linkedTransactionStack,
			Goal goal,
			bool newIsAchieved)
			: base(
				linkedTransactionStack)
		{
			if (ReferenceEquals(goal, null))
			{
				throw new ArgumentNullException("goal");
			}

			this.Goal = goal;
			this.PreviousIsAchieved = goal.IsAchieved;
			this.NewIsAchieved = newIsAchieved;
		}

		protected override string getMessage()
		{
			return
				String.Format(
					"Значение цели \"{0}\" было изменено с \"{1}\" на \"{2}\".",
					this.Goal.Name,
					getIsAchievedString(this.PreviousIsAchieved),
					getIsAchievedString(this.NewIsAchieved));
		}

		/// <summary>
		/// Only the captured flag is restored; NewIsAchieved is used only in the message.
		/// </summary>
		protected override void rollback()
		{
			this.Goal.IsAchieved = this.PreviousIsAchieved;
		}
	}
}
