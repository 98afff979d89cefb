/*
 * Keeps a stack of nested items of type T, with the top one exposed as Current. Set pushes an item
 * and makes it current, Reset pops it and makes the previous one current again, and Check throws
 * the configured RalsavelBaseException while no item is current. Set and Reset must be called in
 * pairs; Reset on an empty stack throws from Stack.Pop.
 */
using System;
using System.Collections.Generic;

namespace Ralsavel.ObjectModel
{
    public class Context<T> : IContext<T> where T : class
    {
        #region Закрытые поля

        private readonly string checkMessage;
        private readonly string checkExceptionType;
        private readonly Stack<T> items = new Stack<T>();

        /// <summary>
        /// Mirrors the top of items, or is null when the stack is empty.
        /// </summary>
        private T current = default(T);

        #endregion Закрытые поля

        #region Конструирование

        public Context(string checkExceptionType, string checkMessage)
        {
            if (checkExceptionType == null)
            {
                throw new ArgumentNullException("checkExceptionType");
            }

            if (checkMessage == null)
            {
                throw new ArgumentNullException("checkMessage");
            }

            this.checkExceptionType = checkExceptionType;
            this.checkMessage = checkMessage;
        }

        #endregion Конструирование
   
        #region Открытые методы

        public T Current
        {
            get { return current; }
        }

        public void Set(T item)
        {
            // A null item is pushed like any other and makes Check throw until it is reset.
            items.Push(item);

            current = item;
        }

        public T Reset()
        {
            T item = items.Pop();

            current = items.Count <= 0 ? default(T) : items.Peek();

            return item;
        }

        public void Check()
        {
            if (current == null)
            {
                throw new RalsavelBaseException(checkExceptionType, checkMessage);
            }
        }

        #endregion Открытые методы
    }
}
