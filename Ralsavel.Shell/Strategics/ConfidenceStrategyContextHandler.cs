using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
	/// <summary>
	/// Обработчик событий сущности <see cref="ConfidenceStrategyContext"/>.
	/// </summary>
	public class ConfidenceStrategyContextHandler : ObjectHandler<ConfidenceStrategyContext, ConfidenceStrategyContextHandlerEvents>
	{
		#region Методы

		#region protected

		/// <summary>
		/// Выполняет действия при срабатывании события <see cref="ConfidenceStrategyContext.StrategySelected"/>.
		/// </summary>
		/// <param name="sender">Источник, вызвавший событие.</param>
		protected virtual void OnStrategySelected(ConfidenceStrategyContext sender)
		{}

		/// <summary>
		/// Выполняет <see cref="OnStrategySelected"/> как обработчик события <see cref="ConfidenceStrategyContext.StrategySelected"/>.
		/// </summary>
		/// <param name="sender">Источник, вызвавший событие.</param>
		/// <param name="e">Параметры события.</param>
		protected void StrategySelectedHandler(object sender, EventArgs e)
		{
			// The cast throws InvalidCastException if this handler is attached to a source other
			// than ConfidenceStrategyContext.
			OnStrategySelected((ConfidenceStrategyContext)sender);
		}

		protected ConfidenceStrategyContextHandler(ConfidenceStrategyContextHandlerEvents handlingEvents) : base(handlingEvents)
		{}

		/// <summary>
		/// Sealed so derived handlers customise only OnStrategySelected; subscription follows the
		/// flags given at construction.
		/// </summary>
		protected sealed override void addHandlers(ConfidenceStrategyContext sender, ConfidenceStrategyContextHandlerEvents handlingEvents)
		{
			// Subscribe only when the StrategySelected flag is set; with None nothing is attached.
			if ((handlingEvents & ConfidenceStrategyContextHandlerEvents.StrategySelected) != ConfidenceStrategyContextHandlerEvents.None)
			{
				sender.StrategySelected += StrategySelectedHandler;
			}
		}

		/// <summary>
		/// Must test the same flags as addHandlers, otherwise an unsubscribed handler stays
		/// attached and keeps the sender reachable.
		/// </summary>
		protected sealed override void clearHandlers(ConfidenceStrategyContext sender, ConfidenceStrategyContextHandlerEvents handlingEvents)
		{
			if ((handlingEvents & ConfidenceStrategyContextHandlerEvents.StrategySelected) != ConfidenceStrategyContextHandlerEvents.None)
			{
				sender.StrategySelected -= StrategySelectedHandler;
			}
		}

		#endregion

		#endregion
	}
}
