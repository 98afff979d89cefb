using System;
using Ralsavel.Shared;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.History
{
	/// <summary>
	/// Объект истории.
	/// </summary>
	public abstract class HistoryItem : IHistoryItem, IMessageProvider
	{
		private readonly HistoryMode mode;
		private readonly Ralsavel.Shell.Step step;

		/// <summary>
		/// Возвращает сообщение, описывающее добавленный объект истории.
		/// </summary>
		/// <returns>Возвращает сообщение, описывающее добавленный объект истории.</returns>
		protected abstract string getMessage();

		/// <summary>
		/// Возвращает режим истории, которому принадлежит данный объект истории.
		/// </summary>
		protected HistoryMode Mode
		{
			get { return mode; }
		}

		/// <summary>
		/// Возвращает или задает сохраненное сообщение, описывающее добавленный объект истории.
		/// </summary>
		protected string SavedMessage { get; set; }

		/// <summary>
		/// Возвращает шаг, к которому привязан данный объект истории.
		/// </summary>
		public Ralsavel.Shell.Step Step
		{
			get { return step; }
		}

		/// <summary>
		/// A step is required; the mode may be any value and is not checked.
		/// </summary>
		protected HistoryItem(Ralsavel.Shell.Step step, HistoryMode mode)
		{
			if (step == null)
			{
				throw new ArgumentNullException("step");
			}

			this.step = step;
			this.mode = mode;
		}

		/// <summary>
		/// Дата и время создания объекта истории.
		/// </summary>
		public DateTime DateTime
		{
			get { return this.Step.DateTime; }
		}

		/// <summary>
		/// A saved message wins over the computed one; while SavedMessage is null, getMessage is
		/// called afresh each time, so the text can reflect current state.
		/// </summary>
		public string GetMessage()
		{
			if (ReferenceEquals(SavedMessage, null))
			{
				return getMessage();
			}
			return SavedMessage;
		}
	}
}
