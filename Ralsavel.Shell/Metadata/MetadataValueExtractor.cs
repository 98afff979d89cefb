using System;

namespace Ralsavel.Shell.Metadata
{
    /// <summary>
    /// Обобщённый базовый класс для объектов, предоставляющих доступ
    /// к значению метаданных.
    /// </summary>
    /// <typeparam name="T">Тип объекта, содержащего метаданные.</typeparam>
    public abstract class MetadataValueExtractor<T>
    {
        private readonly string metadataName;
        /// <summary>
        /// Получает метаданные объекта указанного типа.
        /// </summary>
        protected abstract ShellMetadata GetMetadataForItem(T item);
        /// <summary>
        /// Получает имя метаданных, к которым предоставляется доступ.
        /// </summary>
        public string MetadataName
        {
            get
            {
                return metadataName;
            }
        }
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
        /// </summary>
        /// <param name="metadataName">Имя метаданных.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Параметр <paramref name="metadataName"/> равен <c>null</c>.
        /// </exception>
        protected MetadataValueExtractor(string metadataName)
        {
            if (metadataName == null)
            {
                throw new ArgumentNullException("metadataName");
            }
            this.metadataName = metadataName;
        }
        /// <summary>
        /// Определяет, содержит ли объект указанного типа значение метаданных.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        public bool ContainsValue(T item)
        {
            // Every member resolves the metadata through GetMetadataForItem, so a null item or
            // null metadata fails according to the derived class.
            return GetMetadataForItem(item).ContainsItem(MetadataName);
        }
        /// <summary>
        /// Получает значение метаданных объекта указанного типа.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        /// <exception cref="Ralsavel.MissingItemException">
        /// Метаданные с таким именем отсутствуют.
        /// </exception>
        public object GetValue(T item)
        {
            // Unlike TryGetValue, a missing name throws instead of returning null.
            return GetMetadataForItem(item).GetItem(MetadataName).Value;
        }
        /// <summary>
        /// Пытается получить значение метаданных объекта указанного типа.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        /// <param name="value">При успешном выполнении возвращает значение метаданных объекта; в противном случае, <c>null</c>.</param>
        public bool TryGetValue(T item, out object value)
        {
            MetadataItem mi;
            // The out value is derived from mi rather than from result, so a missing item gives
            // null.
            bool result = GetMetadataForItem(item).TryGetItem(MetadataName, out mi);
            // A present item whose Value is null also gives null, so only the return value tells
            // absence from a stored null.
            value = ReferenceEquals(mi, null) ? null : mi.Value;
            return result;
        }
        /// <summary>
        /// Удаляет значение метаданных объекта указанного типа.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        /// <exception cref="Ralsavel.MissingItemException">
        /// Метаданные с таким именем отсутствуют.
        /// </exception>
        public void RemoveValue(T item)
        {
            GetMetadataForItem(item).RemoveItem(MetadataName);
        }
        /// <summary>
        /// Устанавливает значение метаданных объекта указанного типа.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        public void SetValue(T item, object value)
        {
            // Overwrites any existing value under this name; use SetValueIfUndefined to keep an
            // existing one.
            GetMetadataForItem(item).SetItem(MetadataName, value);
        }
        /// <summary>
        /// Устанавливает значение метаданных объекта указанного типа, если последние ранее не были определены.
        /// </summary>
        /// <param name="item">Объект, содержащий метаданные.</param>
        public void SetValueIfUndefined(T item, object value)
        {
            GetMetadataForItem(item).SetIfUndefined(MetadataName, value);
        }
    }
}
