namespace Ralsavel.Shell.Strategics
{
	using System;
	using Ralsavel.ObjectModel;
	
	/// <summary>
	/// Обработчик событий контекста выбора конфликтмого алгоритма.
	/// </summary>
	public class ConflictStrategyContextHandler : ObjectHandler<ConflictStrategyContext, ConflictStrategyContextHandlerEvents>
	{
		/// <summary>
		/// Метод, сообщающий о событии, когда выбран новый конфликтный алгоритм.
		/// </summary>
		protected virtual void OnStrategySelected(ConflictStrategyContext sender)
		{

		}
		
		/// <summary>
		/// Обработчик события, когда выбран новый конфликтный алгоритм.
		/// </summary>
		protected void StrategySelectedHandler(Object sender, EventArgs e)
		{
			// The sender must be a ConflictStrategyContext; any other sender makes the cast throw.
			OnStrategySelected((ConflictStrategyContext)sender);
		}

		/// <summary>
		/// Создает обработчик событий контекста выбора конфликтного алгоритма.
		/// </summary>
		protected ConflictStrategyContextHandler(ConflictStrategyContextHandlerEvents handlingEvents) : base(handlingEvents)
		{
			
		}
		
		/// <summary>
		/// Метод, предназначенный для формирования обработчиков событий перечисленных в списке обрабатываемых событий.
		/// </summary>
		protected sealed override void addHandlers(ConflictStrategyContext sender, ConflictStrategyContextHandlerEvents handlingEvents)
		{
			// Отслеживание типа конфликтного алгоритма.
			if ((handlingEvents & ConflictStrategyContextHandlerEvents.StrategySelected) != 0)
			{
				// Subscribes only to the flagged events; clearHandlers must get the same flags to
				// unsubscribe them all.
				sender.StrategySelected += StrategySelectedHandler;
			}
		}
		
		/// <summary>
		/// Метод, предназначенный для освобождения памяти, выделенной для обработчиков событий перечисленных в списке обрабатываемых событий.
		/// </summary>
		protected sealed override void clearHandlers(ConflictStrategyContext sender, ConflictStrategyContextHandlerEvents handlingEvents)
		{
			// Отслеживание типа конфликтного алгоритма.
			if ((handlingEvents & ConflictStrategyContextHandlerEvents.StrategySelected) != 0)
			{
				sender.StrategySelected -= StrategySelectedHandler;
			}
		}
	}
}
