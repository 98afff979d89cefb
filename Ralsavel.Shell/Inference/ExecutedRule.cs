using System;

namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Правило, выполненное во время рабочего цикла вывода.
	/// </summary>
	public sealed class ExecutedRule
	{
		/// <summary>
		/// Наименование выполненного правила.
		/// </summary>
		public string RuleName { get; private set; }

		/// <summary>
		/// Номер шага вывода, на котором было выполнено правило.
		/// </summary>
		public long StepId { get; private set; }

		/// <summary>
		/// Создает экземпляр класса <see cref="ExecutedRule"/>.
		/// </summary>
		/// <param name="ruleName">Наименование выполненного правила.</param>
		/// <param name="stepId">Номер шага вывода, на котором было выполнено правило.</param>
		public ExecutedRule(string ruleName, long stepId)
		{
			if (object.ReferenceEquals(ruleName, null))
			{
				throw new ArgumentNullException("ruleName");
			}
			// Step numbers start at zero; a negative value is rejected, so zero is a valid first
			// step.
			if (stepId < 0)
			{
				throw new ArgumentOutOfRangeException("stepId");
			}
			// Both values are set once here and never change afterwards.
			RuleName = ruleName;
			StepId = stepId;
		}
	}
}
