using Ralsavel.Shell.Metadata;

namespace Ralsavel.Shell
{
    /// <summary>
    /// Обеспечивает доступ к значению метаданных для объектов <see cref="Knowledge"/>.
    /// </summary>
    /// <typeparam name="T">Тип объекта, содержащего метаданные.</typeparam>
    public sealed class KnowledgeValueExtractor<T> : MetadataValueExtractor<T> where T : Knowledge
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса с указанными параметрами.
        /// </summary>
        /// <param name="metadataName">Имя метаданных.</param>
        /// <exception cref="System.ArgumentNullException">
        /// Параметр <paramref name="metadataName"/> равен <c>null</c>.
        /// </exception>
        public KnowledgeValueExtractor(string metadataName) : base(metadataName)
        {
        }
        /// <summary>
        /// Получает метаданные объекта указанного типа.
        /// </summary>
        protected override ShellMetadata GetMetadataForItem(T item)
        {
            // Reads Knowledge.Metadata directly; a null item raises NullReferenceException rather
            // than ArgumentNullException.
            return item.Metadata;
        }
    }
}
