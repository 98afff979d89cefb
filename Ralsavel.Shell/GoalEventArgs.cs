using System;
using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Аргументы действия с элементом из набора целей.
	/// </summary>
	public sealed class GoalEventArgs : EventArgs
	{
		/// <summary>
		/// Получает цель.
		/// </summary>
		public Goal Goal { get; private set; }

		/// <summary>
		/// Создает экземпляр класса <see cref="GoalEventArgs" />.
		/// </summary>
		/// <param name="goal">Цель.</param>
		/// <exception cref="System.ArgumentNullException">Значение параметра <paramref name="goal"/> равно <see langword="null"/>.</exception>
		public GoalEventArgs(Goal goal)
		{
			// A null goal is rejected so handlers can read Goal without a null check.
			if (object.ReferenceEquals(goal, null))
			{
				throw new ArgumentNullException("goal");
			}
			Goal = goal;
		}
	}
}
