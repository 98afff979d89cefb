using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Ralsavel.ObjectModel
{
    /// <remarks>Реализация конкретного обработчика.
    /// <example>
    /// <code>
    /// public class NodeHandler : ObjectHandler&lt;$handling_class$, $target_class$&gt;
    /// {
    ///     protected override void addHandlers($handling_class$ sender, $target_class$ handlingEvents)
    ///     {
    ///         sender.$some_property$Changed += handlingEvents.sender_$some_property$Changed;
    ///     }
    /// 
    ///     protected override void clearHandlers($handling_class$ sender, $target_class$ handlingEvents)
    ///     {
    ///         sender.$some_property$Changed -= handlingEvents.sender_$some_property$Changed;
    ///     }
    /// }
    /// </code>
    /// </example>
    /// </remarks>
    public abstract class ObjectHandler<TSender, THandlingEvents> : IResettable
        where TSender : class
    {
        #region Fields.

        private List<ObjectHandlerItem<TSender, THandlingEvents>> items = new List<ObjectHandlerItem<TSender, THandlingEvents>>();

        private ReadOnlyCollection<ObjectHandlerItem<TSender, THandlingEvents>> itemsReadOnly;

        #endregion
        #region Abstract Methods.

        /// <summary>
        /// Must attach exactly what clearHandlers detaches for the same pair, or handlers leak
        /// after ClearHandlers or Reset.
        /// </summary>
        protected abstract void addHandlers(TSender sender, THandlingEvents handlingEvents);
        protected abstract void clearHandlers(TSender sender, THandlingEvents handlingEvents);

        #endregion
        #region Private Methods.

        private void addItem(TSender sender, THandlingEvents handlingEvents)
        {
            items.Add(new ObjectHandlerItem<TSender, THandlingEvents>(sender, handlingEvents));
        }

        private void removeItem(TSender sender, THandlingEvents handlingEvents)
        {
            ObjectHandlerItem<TSender, THandlingEvents> HandlingViewItem = new ObjectHandlerItem<TSender, THandlingEvents>(sender, handlingEvents);

            // Removes every equal pair, so duplicates left by repeated AddHandlers are all
            // dropped, although clearHandlers ran only once.
            items.RemoveAll(handler => handler.Equals(HandlingViewItem));
        }

        #endregion

        /// <summary>
        /// Получает список пар "Отправитель - Обработчик событий".
        /// </summary>
        public ReadOnlyCollection<ObjectHandlerItem<TSender, THandlingEvents>> HandlingItems
        {
            get;
            private set;
        }

        /// <summary>
        /// Возвращает обработчик событий.
        /// </summary>
        public THandlingEvents HandlingEvents
        {
            get;
            protected set;
        }

        #region Protected Constructor.

        protected ObjectHandler(THandlingEvents handlingEvents)
        {
            HandlingEvents = handlingEvents;
            // The wrapper is a live view of items, so HandlingItems reflects later adds and
            // removals without copying.
            itemsReadOnly  = items.AsReadOnly();
            HandlingItems  = itemsReadOnly;
        }

        #endregion
        #region Public Methods.

        /// <summary>
        /// Создает привязку отправителя к обработчику событий.
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <remarks>Создает привязку отправителя к обработчику событий без проверки на существование уже созданной привязки.</remarks>
        public void AddHandlers(TSender sender)
        {
            if (sender == null) throw new ArgumentNullException("sender");

            THandlingEvents handlingEvents = HandlingEvents;
            // Handlers are attached before the pair is recorded; if addHandlers throws, nothing is
            // recorded.
            addHandlers(sender, handlingEvents);
            // No duplicate check: calling twice for one sender subscribes twice and stores two
            // equal pairs.
            this.addItem(sender, handlingEvents);
        }

        /// <summary>
        /// Разрывает привязку отправителя к обработчику событий.
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <returns>Разорвана ли существующая привязка отправителя к обработчику событий.</returns>
        public bool ClearHandlers(TSender sender)
        {
            if (sender == null) throw new ArgumentNullException("sender");

            THandlingEvents handlingEvents = HandlingEvents;
            ObjectHandlerItem<TSender, THandlingEvents> item = new ObjectHandlerItem<TSender, THandlingEvents>(sender, handlingEvents);

            // Containment depends on ObjectHandlerItem equality for the pair built from the
            // current HandlingEvents.
            if (items.Contains(item))
            {
                clearHandlers(sender, handlingEvents);
                this.removeItem(sender, handlingEvents);
                return true;
                
            }

            return false;
        }

        /// <summary>
        /// Создает или пересоздает привязку отправителя к обработчику событий.
        /// </summary>
        /// <param name="sender">Отправитель.</param>
        /// <returns>Была ли перезаписана существующая привязка отправителя к обработчику событий.</returns>
        public bool SetHandlers(TSender sender)
        {
            if (sender == null) throw new ArgumentNullException("sender");

            THandlingEvents handlingEvents = HandlingEvents;
            ObjectHandlerItem<TSender, THandlingEvents> HandlingViewItem = new ObjectHandlerItem<TSender, THandlingEvents>(sender, handlingEvents);

            bool success;
            if (items.Contains(HandlingViewItem))
            {
                // Очищаем существующую связь отправителя с обработчиком событий
                clearHandlers(sender, handlingEvents);
                removeItem(sender, handlingEvents);
                success = true;
            }
            else
            {
                success = false;
            }

            // Устанавливаем новую связь отправителя с обработчиком событий
            addHandlers(sender, handlingEvents);
            addItem(sender, handlingEvents);

            return success;
        }

        /// <summary>
        /// Сбрасывает значения.
        /// </summary>
        public void Reset()
        {
            // Detaches every recorded pair with the handling object it was bound with, even if
            // HandlingEvents has changed since.
            if (items.Count > 0)
            {
                //Clear all event handlings
                foreach (ObjectHandlerItem<TSender, THandlingEvents> item in items)
                    clearHandlers(item.Sender, item.HandlingEvents);

                items.Clear();
            }
        }

        #endregion
    }

    /// <summary>
    /// Contains methods to acquire context identifiers specific to the current application context and thread.
    /// </summary>
    public static class GlobalThreadSafeContextId
    {
        #region Current.
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets application-unique identifier of the current operated thread.
        /// </summary>
        public static int Current
        {
            // Equals Thread.CurrentThread.ManagedThreadId, so the value is unique only among
            // threads alive in the process.
            get { return Get(System.Threading.Thread.CurrentThread); }
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion
        #region Get.
        ///////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Gets application-unique identifier of the specified thread.
        /// </summary>
        /// <param name="thread">Thread with identifier to gets.</param>
        public static int Get(System.Threading.Thread thread)
        {
            if (thread == null)
                throw new ArgumentNullException("thread");

            return thread.ManagedThreadId;
        }
        ///////////////////////////////////////////////////////////////////////
        #endregion
    }
}
