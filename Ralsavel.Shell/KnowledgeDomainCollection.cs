using System;
using System.Collections.Generic;
using Ralsavel.ObjectModel;
using Ralsavel.Shell.Transactions;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Определяет список объектов типа <see cref="KnowledgeDomain"/>, в котором отсутствуют повторяющиеся имена переменных (с учетом регистра).
    /// Определяет процедуру добавления и удаления по имени и описанию, сопровождающихся обработкой событий и изменением состояния моделей в целом.
    /// </summary>
    public sealed class KnowledgeDomainCollection : KnowledgeCollection<KnowledgeDomain>
    {
        /// <summary>
        /// Возвращает интеллектуальную среду, содержащую данную коллекцию KnowledgeDomainCollection.
        /// </summary>
        public ShellEnvironment Environment { get; private set; }

        /// <summary>
        /// Возвращает новый экземпляр коллекции KnowledgeDomainCollection.
        /// </summary>
        /// <param name="environment">Интеллектуальная среда <see cref="ShellEnvironment"/>, содержащая данную коллекцию KnowledgeDomainCollection.</param>
        /// <param name="items">Начальный список объектов KnowledgeDomain, который будет использоваться для заполнения коллекции.</param>
        /// <param name="isReadOnly">Определяет режим только для чтения для данной коллекции.</param>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="environment"/> не может быть равно null.</exception>
        public KnowledgeDomainCollection(ShellEnvironment environment, IEnumerable<KnowledgeDomain> items = null, Boolean isReadOnly = false)
            : base(items, isReadOnly)
        {
            // Every later change reaches the current step's transaction stack through Environment,
            // so a null environment is refused up front.
            if (ReferenceEquals(environment, null))
                throw new ArgumentNullException("environment");

            Initialize(() => Environment = environment);
        }

        // Методы:

        /// <summary>
        /// Добавляет новый объект KnowledgeDomain в конец коллекции с заданными значениями параметров.
        /// </summary>
        /// <param name="name">Имя новой предметной области.</param>
        /// <param name="description">Описание новой предметной области.</param>
        /// <param name="metadata">
        /// Метаданные для предметной области KnowledgeDomain. Если равно null, то будут использоваться
        /// метаданные по умолчанию KnowledgeDomain.DefaultShellMetadata.
        /// </param>
        /// <exception cref="ArgumentNullException">Соответствующий параметр не может быть равен null.</exception>
        /// <exception cref="ArgumentException">Соответствующий параметр не может быть пустой строкой.</exception>
        /// <exception cref="InvalidOperationException">Количество объектов в коллекции равно или превышает кэцчество, предусмотренное спецификацией метаданных <see cref="Metadata.MetaTags.Values"/>.</exception>
        public void Add(String name, String description, ShellMetadata metadata = null)
        {
            // The new domain is bound to this collection's environment. The add transaction is
            // recorded by InsertItem, which this call reaches.
            Add(new KnowledgeDomain(name, description, Environment, metadata, false));
        }

        // Общие методы:

        /// <summary>
        /// Очищает коллекцию KnowledgeDomainCollection, добавляя соответствующие транзакции отмены действия добавления в журнал истории.
        /// </summary>
        /// <exception cref="ArgumentException">Среди объектов KnowledgeDomain были найдены экземпляры, равные null.</exception>
        protected override void ClearItems()
        {
            // While IsInitializing is true, clearing records no transactions, so that clear cannot
            // be undone.
            if (!IsInitializing)
            {
                // Зарегистрировать удаление каждого объекта
                TransactionStack transactionStack = Environment.CurrentStep.Transactions;

                // Transactions are recorded while the items are still present; base.ClearItems
                // runs only afterwards.
                foreach (KnowledgeDomain knowledgeDomain in this)
                {
                    transactionStack.AddKnowledgeDomainRemoveTransaction(this, knowledgeDomain);
                }
            }

            base.ClearItems();
        }
        /// <summary>
        /// Вставляет объект knowledgeDomain в коллекцию KnowledgeDomainCollection в позицию, указанную в параметре index.
        /// </summary>
        /// <param name="index">Положение объекта KnowledgeDomain, которое должен занимать новый объект.</param>
        /// <param name="item">Вносимый объект KnowledgeDomain.</param>
        /// <exception cref="ArgumentOutOfRangeException">Параметр index меньше нуля или превышает размер коллекции.</exception>
        /// <exception cref="ArgumentNullException">Значение параметра <paramref name="item"/> не может быть равно null.</exception>
        protected override void InsertItem(int index, KnowledgeDomain item)
        {
            if (ReferenceEquals(item, null))
                throw new ArgumentNullException("item");

            // An item already in the collection is ignored silently: no exception, no transaction
            // and no insert.
            if (!Contains(item))
            {
                // Domains declared in the rule set's constructor come before any step.
                if (!IsInitializing && !ReferenceEquals(Environment.CurrentStep, null))
                {
                    // The add transaction is recorded before the item is actually inserted.
                    Environment.CurrentStep.Transactions.AddKnowledgeDomainAddTransaction(this, item);
                }
                base.InsertItem(index, item);
            }
        }

        /// <summary>
        /// Удаляет объект KnowledgeDomain с указанным индексом index в коллекции KnowledgeDomainCollection.
        /// </summary>
        /// <param name="index">Положение объекта KnowledgeDomain, которое необходимо удалить.</param>
        /// <exception cref="ArgumentException">Объект на позиции index равен null.</exception>
        protected override void RemoveItem(int index)
        {
            if (!IsInitializing)
            {
                // this[index] is read before removal, so the transaction holds the removed domain.
                // An invalid index throws here, before any transaction is added.
                Environment.CurrentStep.Transactions.AddKnowledgeDomainRemoveTransaction(this, this[index]);
            }
            base.RemoveItem(index);
        }
    }
}
