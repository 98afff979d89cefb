using System;
using Ralsavel.Shared;

namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Эелемент истории выполнения системы, наследуемый от <see cref="HistorySpecifiedMessageItem"/>,
	/// содержит информацию о шагах процесса вывода в системе.
	/// </summary>
	public sealed class HistoryStepItem : HistorySpecifiedMessageItem<HistoryStepType>
	{
		#region Конструкторы

		/// <summary>
		/// Создает экземпляр класса <see cref="HistoryStepItem"/>.
		/// </summary>
		/// <param name="step">Шаг вывода.</param>
		/// <param name="mode">Режим принятия <see cref="HistoryItem"/>.</param>
		/// <param name="stepType">Тип события.</param>
		/// <exception cref="System.ArgumentNullException">Значение параметра <paramref name="step"/> равно <c>null</c>.</exception>
		/// <exception cref="System.ArgumentException">Значение параметра <paramref name="step"/> равно <see cref="Step.Null"/>.</exception>
		public HistoryStepItem(Step step, HistoryMode mode, HistoryStepType stepType) : base(step, mode, GetTypeString(step, stepType), HistoryMessageType.Info, stepType)
		{}

		#endregion

		#region Методы

		/// <summary>
		/// Возвращает текстовое представление типа события.
		/// </summary>
		/// <param name="step">Шаг вывода.</param>
		/// <param name="stepType">Тип события.</param>
		/// <returns>Текстовое представление типа события.</returns>
		/// <exception cref="System.ArgumentNullException">Значение параметра <paramref name="step"/> равно <c>null</c>.</exception>
		public static string GetTypeString(Step step, HistoryStepType stepType)
		{
			// Checked here because this static method runs before the base constructor, so a null
			// step fails with this exception rather than inside the base class.
			if (object.ReferenceEquals(step, null))
			{
				throw new ArgumentNullException("step");
			}
			// The step message is taken once and embedded in every prefix; Unknown and any
			// unlisted value return it without a prefix.
			string stepMessage = step.GetMessage();
			switch (stepType)
			{
				// Each known event type maps to its own Russian prefix; adding a HistoryStepType
				// value needs a case here or it falls to the bare message.
				case HistoryStepType.Begin:
					return string.Format("Шаг начался: {0}", stepMessage);
				case HistoryStepType.End:
					return string.Format("Шаг завершен: {0}", stepMessage);
				case HistoryStepType.Rollbacking:
					return string.Format("Производится откат шага: {0}", stepMessage);
				case HistoryStepType.Rollbacked:
					return string.Format("Произведен откат шага: {0}", stepMessage);
				default:
					return stepMessage;
			}
		}

		#endregion
	}
}
