using System;




namespace Ralsavel.Shell.Strategics
{
    /// <summary>
    /// Представляет базовый класс для обработчиков событий в объектах, содержащих данные, необходимые для поиска стратегии разрешения конфликтов.
    /// </summary>
    public class SelectionStrategyContextHandler : Ralsavel.ObjectModel.ObjectHandler<SelectionStrategyContext, SelectionStrategyContextHandlerEvents>
    {
        /// <summary>
        /// Вызывается, когда выбрана стратегия разрешения конфликтов.
        /// </summary>
        protected virtual void OnStrategySelected(SelectionStrategyContext sender)
        { }
        /// <summary>
        /// Обрабатывает событие выбора стратегии разрешения конфликтов.
        /// </summary>
        /// <param name="sender">
        /// Выбранная стратегия.
        /// </param>
        protected void StrategySelectedHandler(object sender, EventArgs e)
        {
            // The cast assumes the sender is a SelectionStrategyContext; any other sender throws
            // InvalidCastException.
            OnStrategySelected((SelectionStrategyContext)sender);
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса с заданным набором обрабатываемых событий.
        /// </summary>
        protected SelectionStrategyContextHandler(SelectionStrategyContextHandlerEvents handlingEvents) : base(handlingEvents)
        {
        }
        /// <summary>
        /// Присоединяет обработчики событий объекта.
        /// </summary>
        protected sealed override void addHandlers(SelectionStrategyContext sender, SelectionStrategyContextHandlerEvents handlingEvents)
        {
            // Attached only when the StrategySelected flag is set in the bit mask; other flags are
            // ignored here.
            if ((handlingEvents & SelectionStrategyContextHandlerEvents.StrategySelected) != 0)
            {
                sender.StrategySelected += StrategySelectedHandler;
            }
        }
        /// <summary>
        /// Отсоединяет обработчики событий объекта.
        /// </summary>
        protected sealed override void clearHandlers(SelectionStrategyContext sender, SelectionStrategyContextHandlerEvents handlingEvents)
        {
            if ((handlingEvents & SelectionStrategyContextHandlerEvents.StrategySelected) != 0)
            {
                // Detaching uses the same flag test, so a handler is removed only when the same
                // mask that attached it is passed.
                sender.StrategySelected -= StrategySelectedHandler;
            }
        }
    }
}
