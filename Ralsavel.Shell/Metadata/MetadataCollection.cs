using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Ralsavel.Shell.Metadata
{
    /// <summary>
    /// Исчисление объектов, реализующих интерфейс <see cref="IMetadataItem"/>.
    /// </summary>
    [Serializable]
    public abstract class MetadataCollection<T> : KeyedCollection<String, T>, IMetadataInfoContainer
        where T : IMetadataItem
    {
        #region ПОСТАВЩИК МЕТАДАННЫХ

        /// <summary>
        /// При переопределении в производном классе получает поставщик информации о метаданных для текущего объекта.
        /// </summary>
        protected abstract IMetadataInfoProvider getInfoProvider();

        /// <summary>
        /// Read and write permissions are checked separately, so a provider may allow either one
        /// without the other.
        /// </summary>
        private void checkReadAccess(IMetadataInfoProvider provider)
        {
            if (!provider.IsReadPossible())
                throw new MetadataAccessException("MetadataCollectionForbiddenReadAccess");
        }

        private void checkWriteAccess(IMetadataInfoProvider provider)
        {
            if (!provider.IsWritePossible())
                throw new MetadataAccessException("MetadataCollectionForbiddenWriteAccess");
        }

        /// <summary>
        /// Выполняет проверку доступа на чтение для метаданных текущего объекта.
        /// </summary>
        protected void CheckReadAccess()
        {
            // The provider is fetched again on every check, so permission changes apply to the
            // next access.
            IMetadataInfoProvider provider = getInfoProvider();
            checkReadAccess(provider);
        }

        /// <summary>
        /// Выполняет проверку доступа на запись для метаданных текущего объекта.
        /// </summary>
        protected void CheckWriteAccess()
        {
            IMetadataInfoProvider provider = getInfoProvider();
            checkWriteAccess(provider);
        }

        /// <summary>
        /// Выполняет проверку доступа на чтение и запись для метаданных текущего объекта.
        /// </summary>
        protected void CheckReadWriteAccess()
        {
            // The provider is fetched once and both checks run on it, so they see the same
            // provider. A failed read check stops before the write check.
            IMetadataInfoProvider provider = getInfoProvider();

            checkReadAccess(provider);
            checkWriteAccess(provider);
        }

        #endregion ПОСТАВЩИК МЕТАДАННЫХ

        /// <summary>
        /// Ограничивает количество значений метаданных всех элементов коллекции
        /// и возвращает суммарный результат.
        /// </summary>
        protected virtual Int32 limitValues()
        {
            // The sum adds each item's own count of limited values; an empty collection gives 0.
            Int32 count = 0;

            foreach (IMetadataItem item in this)
                count += item.LimitValues();

            return count;
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="MetadataCollection{T}"/>.
        /// </summary>
        protected MetadataCollection()
        {
        }

        /// <summary>
        /// Получает элемент с указанным именем.
        /// </summary>
        public new T this[String item]
        {
            get
            {
                CheckReadAccess();
                // Reads through this indexer are permission-checked. Inherited members such as
                // Contains and enumeration are not.
                return base[item];
            }
        }

        /// <summary>
        /// Получает элемент с указанным индексом.
        /// </summary>
        public new T this[Int32 index]
        {
            get
            {
                CheckReadAccess();
                return base[index];
            }
        }

        /// <summary>
        /// Добавляет несколько элементов в конец коллекции.
        /// </summary>
        /// <param name="items">Последовательность объектов, которые следует добавить в конец коллекции.</param>
        public void AddRange(IEnumerable<T> items)
        {
            if (items == null)
                throw new ArgumentNullException("items");

            // Items are added one by one, each with its own write check. If one fails partway, the
            // items added before it stay in the collection.
            foreach (T item in items)
                Add(item);
        }

        /// <summary>
        /// Ограничивает количество значений метаданных.
        /// </summary>
        public Int32 LimitValues()
        {
            return limitValues();
        }

        /// <summary>
        /// При переопределении в производном классе получает поставщик информации 
        /// о метаданных для текущего объекта. Перенаправляет вызов к методу <see cref="getInfoProvider"/>.
        /// </summary>
        public IMetadataInfoProvider GetInfoProvider()
        {
            return getInfoProvider();
        }

        #region ВСТРОЕННЫЕ МЕТОДЫ

        /// <summary>
        /// Получает ключ для заданного элемента.
        /// </summary>
        protected override String GetKeyForItem(T item)
        {
            // The item name is the key, so two items with the same name cannot both be added.
            // KeyedCollection throws on the duplicate.
            return item.Name;
        }

        /// <summary>
        /// Вставляет элемент по индексу.
        /// </summary>
        protected override void InsertItem(Int32 index, T item)
        {
            // All add paths, including Add and AddRange, reach this override. The write check
            // therefore guards every insertion before the base collection changes.
            CheckWriteAccess();
            base.InsertItem(index, item);
        }

        /// <summary>
        /// Удаляет элемент по индексу.
        /// </summary>
        protected override void RemoveItem(Int32 index)
        {
            CheckWriteAccess();
            base.RemoveItem(index);
        }

        /// <summary>
        /// Очищает коллекцию.
        /// </summary>
        protected override void ClearItems()
        {
            CheckWriteAccess();
            base.ClearItems();
        }

        #endregion ВСТРОЕННЫЕ МЕТОДЫ
    }

    /// <summary>
    /// Исчисление объектов, реализующих интерфейс <see cref="IMetadataItem"/>.
    /// </summary>
    [Serializable]
    internal sealed class MetadataNamespaceCollection : MetadataCollection<MetadataNamespace>
    {
        #region КОНТЕКСТ СЕРИАЛИЗАЦИИ

        /// <summary>
        /// The provider is not serialized. After deserialization it is replaced with a default
        /// provider, not the one given to the constructor.
        /// </summary>
        [NonSerialized]
        private IMetadataInfoProvider infoProvider;

        private void initDefault(IMetadataInfoProvider infoProvider = null)
        {
            // A null provider falls back to a default one, so getInfoProvider never returns null.
            this.infoProvider = infoProvider ?? new DefaultMetadataInfoProvider();
        }

        [OnDeserialized]
        private void onDeserialized(StreamingContext context)
        {
            initDefault();
        }

        #endregion КОНТЕКСТ СЕРИАЛИЗАЦИИ

        #region ИНВАРИАНТЫ

        private void ObjectInvariant()
        {
        }

        #endregion ИНВАРИАНТЫ

        internal MetadataNamespaceCollection(IMetadataInfoProvider infoProvider)
        {
            initDefault(infoProvider);
        }

        protected override IMetadataInfoProvider getInfoProvider()
        {
            return infoProvider;
        }
    }
}
