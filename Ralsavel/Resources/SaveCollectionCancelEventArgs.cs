using System;
using System.IO;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Аргумент событий <see cref="ResourceSystem.CollectionSaving"/> и <see cref="ResourceSystem.CollectionSaved"/>.
    /// </summary>
    public sealed class SaveCollectionCancelEventArgs : SaveObjectCancelEventArgs
    {
        /// <summary>
        /// Set once by construct and never reassigned afterwards, so it is non-null for the life of
        /// the object.
        /// </summary>
        ResourceCollection collection;

        /// <summary>
        /// Shared by every constructor; it runs after the base constructor, so the id is checked
        /// before the collection.
        /// </summary>
        private void construct(ResourceCollection collection)
        {
            if (collection == null)
            {
                throw new ArgumentNullException("collection");
            }

            this.collection = collection;
        }

        /// <summary>
        /// Способ сохранения коллекции.
        /// </summary>
        public new BinaryWriter Writer { get { return base.Writer; } }

        /// <summary>
        /// Идентификатор сохраняемому ресурсу.
        /// </summary>
        public new string Id { get { return base.Id; } }

        /// <summary>
        /// Сохраняемый объект.
        /// </summary>
        public ResourceCollection Collection { get { return collection; } }

        /// <summary>
        /// Создает объект <see cref="SaveCollectionCancelEventArgs"/>.
        /// </summary>
        /// <param name="id">Идентификатор сохраняемому ресурсу.</param>
        /// <param name="collection">Сохраняемый объект.</param>
        /// <exception cref="ArgumentNullException"><paramref name="id"/> или <paramref name="collection"/> равен <c>null</c>.</exception>
        public SaveCollectionCancelEventArgs(string id, ResourceCollection collection)
            : base(id, false)
        {
            // The false passed to the base above is a fixed base setting that is the same in every
            // overload; only the collection is specific to this class.
            construct(collection);
        }

        /// <summary>
        /// Создает объект <see cref="SaveCollectionCancelEventArgs"/>.
        /// </summary>
        /// <param name="id">Идентификатор сохраняемому ресурсу.</param>
        /// <param name="collection">Сохраняемый объект.</param>
        /// <exception cref="ArgumentNullException"><paramref name="id"/> или <paramref name="collection"/> равен <c>null</c>.</exception>
        public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, bool cancel)
            : base(id, false, cancel)
        {
            // Same as the first constructor, except that the initial cancel flag comes from the
            // caller.
            construct(collection);
        }

        /// <summary>
        /// Создает объект <see cref="SaveCollectionCancelEventArgs"/>.
        /// </summary>
        /// <param name="id">Идентификатор сохраняемому ресурсу.</param>
        /// <param name="collection">Сохраняемый объект.</param>
        /// <exception cref="ArgumentNullException"><paramref name="id"/> или <paramref name="collection"/> равен <c>null</c>.</exception>
        public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, BinaryWriter writer)
            : base(id, false, writer)
        {
            // Passes the writer through to the base; the Writer property then exposes it.
            construct(collection);
        }

        /// <summary>
        /// Создает объект <see cref="SaveCollectionCancelEventArgs"/>.
        /// </summary>
        /// <param name="id">Идентификатор сохраняемому ресурсу.</param>
        /// <param name="collection">Сохраняемый объект.</param>
        /// <exception cref="ArgumentNullException"><paramref name="id"/> или <paramref name="collection"/> равен <c>null</c>.</exception>
        public SaveCollectionCancelEventArgs(string id, ResourceCollection collection, BinaryWriter writer, bool cancel)
            : base(id, false, writer, cancel)
        {
            // Full form: id, collection, writer and initial cancel flag.
            construct(collection);
        }
    }
}
