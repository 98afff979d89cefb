using System;
using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Strategics
{
    /// <summary>
    /// Определяет список объектов типа <see cref="RuleExecutionItem"/>, в котором отсутствуют повторяющиеся имена продукций
    /// (с учетом регистра). Определяет процедуру добавления и удаления по паре: имени продукции и значению состояния завершенности.
    /// </summary>
    public sealed class RuleExecutionCollection : ObjectKeyedCollection<String, RuleExecutionItem>
    {
        /// <summary>
        /// Возвращает новый экземпляр коллекции RuleExecutionCollection.
        /// </summary>
        /// <param name="items">Начальный список объектов RuleExecutionItem, который будет использоваться для заполнения новой коллекции.</param>
        /// <param name="isReadOnly">Определяет режим только для чтения для новой коллекции.</param>
        public RuleExecutionCollection(IEnumerable<RuleExecutionItem> items = null, Boolean isReadOnly = false) : base(items, isReadOnly)
        {
        }

        // Методы:

        /// <summary>
        /// Добавляет заданную продукцию rule и информацию о результате ее выполнения isSuccess в коллекцию записей о выполнении продукций.
        /// </summary>
        /// <param name="rule">Выполняемая продукция.</param>
        /// <param name="isSuccess">Указывает, что предпосылки продукции были истинными и она была выполнена; если равно false, то продукция ни разу не выполнилась.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="rule"/> не может быть равно null.</exception>
        public void Add(Rule rule, Boolean isSuccess)
        {
            // The item is keyed by the rule's name, so duplicate names are handled by the base
            // keyed collection, not here.
            Add(new RuleExecutionItem(rule, isSuccess));
        }

        // Общие методы:

        /// <summary>
        /// Возвращает ключ извлекаемого объекта RuleExecutionItem: имя связанной продукции.
        /// </summary>
        /// <param name="item">Получаемый объект RuleExecutionItem.</param>
        /// <returns>Ключ извлекаемого объекта item.</returns>
        protected override String GetKeyForItem(RuleExecutionItem item)
        {
            // Two different Rule objects with the same name map to the same key and count as one
            // entry.
            return item.Rule.Name;
        }
    }
}
