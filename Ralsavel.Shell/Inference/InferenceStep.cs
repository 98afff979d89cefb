using System;
using System.Collections.Generic;

namespace Ralsavel.Shell.Inference
{
	/// <summary>
	/// Представляет шаг логического вывода
	/// </summary>
	public sealed class InferenceStep
	{
		/// <summary>
		/// Возвращает шаг
		/// </summary>
		public Step Step { get; private set; }

		/// <summary>
		/// Возвращает конфликтное множество
		/// </summary>
		public ConflictingSet ConflictingSet { get; private set; }

		/// <summary>
		/// Возвращает переменные выполнения шага логического вывода
		/// </summary>
		public VariableCollection FindVariables { get; private set; }

		/// <summary>
		/// Возвращает правила выполнения шага логического вывода
		/// </summary>
		public RuleCollection FindRules { get; private set; }

		/// <summary>
		/// Возвращает идентификатор шага
		/// </summary>
		public long StepId { get; private set; }

		/// <summary>
		/// Возвращает количество транзакций шага на момент получения конфликтного множества
		/// </summary>
		public int TransactionsCount { get; private set; }

		private CircularityParameters circularityParameters;
		/// <summary>
		/// Возвращает или задает параметры отработки циклических ситуаций
		/// </summary>
		public CircularityParameters CircularityParameters
		{
			get { return circularityParameters; }
			// Null is rejected here too, so once constructed the step always has loop-handling
			// parameters.
			set
			{
				if (ReferenceEquals(value, null))
				{
					throw new ArgumentNullException("InferenceStep.CircularityParameters");
				}
				circularityParameters = value;
			}
		}

		/// <summary>
		/// Создает экземпляр класса InferenceStep
		/// </summary>
		/// <param name="step">Шаг вывода</param>
		/// <param name="conflictingSet">Конфликтное множество вывода</param>
		/// <param name="findVariables">Переменные выполнения шага логического вывода</param>
		/// <param name="findRules">Правила выполнения шага логического вывода</param>
		/// <param name="stepId">Идентификатор шага</param>
		/// <param name="circularityParameters">Параметры отработки циклических ситуаций</param>
		public InferenceStep(Step step, ConflictingSet conflictingSet, IEnumerable<Variable> findVariables, IEnumerable<Rule> findRules, long stepId, CircularityParameters circularityParameters)
		{
			if (ReferenceEquals(step, null))
			{
				throw new ArgumentNullException("step");
			}

			if (ReferenceEquals(conflictingSet, null))
			{
				throw new ArgumentNullException("conflictingSet");
			}

			if (ReferenceEquals(circularityParameters, null))
			{
				throw new ArgumentNullException("circularityParameters");
			}

			// Zero is a valid id; only negative ids are refused.
			if (stepId < 0)
			{
				throw new ArgumentOutOfRangeException("stepId");
			}

			this.Step = step;
			this.ConflictingSet = conflictingSet;
			// Variables and rules are copied into new read-only collections, so later changes to
			// the caller's sequences do not reach this step, and the step's lists cannot be
			// edited.
			this.FindVariables = new VariableCollection(findVariables, true);
			this.FindRules = new RuleCollection(findRules, true);
			this.StepId = stepId;
			this.TransactionsCount = step.Transactions.Count;
			// Assigned through the property rather than the field, so the setter's null check also
			// guards construction.
			this.CircularityParameters = circularityParameters;
		}
	}
}
