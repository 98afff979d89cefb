namespace Ralsavel.Core.Models.Code
{
    using System;
    using System.Collections.Generic;
    using Ralsavel.ObjectModel;

    /// <summary>
    /// Represents a collection of the code objects.
    /// </summary>
    /// <typeparam name="T">The type of elements in the code object collection.</typeparam>
    [Serializable]
    public class CodeObjectCollection<T> : ObjectCollection<T>
        where T : class
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="CodeObjectCollection&lt;T&gt;"/>, 
        /// которая проиллюстрирована определённой коллекцией объектов.
        /// </summary>
        /// <param name="items">Объекты, добавляемые в коллекцию.</param>
        public CodeObjectCollection(IEnumerable<T> items = null)
            : base(items, false)
        {
        }

        /// <summary>
        /// Производит проверку указанного объекта на равенство запрещённому значению.
        /// </summary>
        /// <param name="item">Объект для проверки.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Параметр <paramref name="item"/> равен <strong>null</strong>.
        /// </exception>
        private static void checkItemForNull(T item)
        {
            // ReferenceEquals ignores any == operator that T may overload, so an overload cannot
            // let a null item through this check.
            if (ReferenceEquals(item, null))
            {
                throw new ArgumentNullException("item", "Cannot insert a null item into collection.");
            }
        }

        /// <summary>
        /// Производит вставку элемента <paramref name="item"/> в <paramref name="index"/>.
        /// </summary>
        /// <param name="index">Положение, в которое вставляется объект <paramref name="item"/>.</param>
        /// <param name="item">Объект. Значение не может быть <strong>null</strong>.</param>
        protected override void InsertItem(int index, T item)
        {
            // The check runs before the base insert, so a rejected null leaves the collection
            // unchanged.
            CodeObjectCollection<T>.checkItemForNull(item);
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Заменяет элемент в <paramref name="index"/> на <paramref name="item"/>.
        /// </summary>
        /// <param name="index">Положение замещённого элемента.</param>
        /// <param name="item">Объект замены, не равный <strong>null</strong>.</param>
        protected override void SetItem(int index, T item)
        {
            // Replacement is guarded as well as insertion, so no path through InsertItem or
            // SetItem can place a null in the collection.
            CodeObjectCollection<T>.checkItemForNull(item);
            base.SetItem(index, item);
        }
    }
}
