/*
 * Event argument types for the resource system. One carries an unknown custom resource, one
 * carries a resource being saved along with its id and writer, and one describes an object about
 * to be loaded and lets handlers cancel it. Constructors reject null resources and null ids.
 */
using System;

using System.IO;


namespace Ralsavel.Resources
{
    public sealed class UnknownCustomResourceEventArgs : EventArgs
    {
        Ralsavel.Resources.Custom.UnknownCustomResource resource;


        #region Properties

        public Ralsavel.Resources.Custom.UnknownCustomResource Resource
        {
            get { return resource; }
        }

        #endregion


        #region Interface

        /// <summary>
        /// Создание новой информации о неизвестном нестандартном ресурсе
        /// </summary>
        public UnknownCustomResourceEventArgs()
        {
        }
        /// <summary>
        /// Создание новой информации о неизвестном нестандартном ресурсе
        /// </summary>
        /// <param name="resource">
        /// Неизвестный нестандартный ресурс
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// Значением параметра "resource" является null
        /// </exception>
        public UnknownCustomResourceEventArgs(Ralsavel.Resources.Custom.UnknownCustomResource resource)
        {
            if (resource == null)
            {
                throw new ArgumentNullException("resource");
            }

            this.resource = resource;
        }

        #endregion
    }
    /// <summary>
    /// Adds the resource being saved to the id and writer held by SaveObjectEventArgs. Both
    /// constructors pass true as the base's second argument.
    /// </summary>
    public sealed class SaveResourceEventArgs : SaveObjectEventArgs
    {
        Resource resource;


        #region Properties

        /// <summary>
        /// Writer and Id re-expose the base values as public read-only properties.
        /// </summary>
        public BinaryWriter Writer
        {
            get { return base.Writer; }
        }
        public string Id
        {
            get { return base.Id; }
        }
        public Resource Resource
        {
            get { return resource; }
        }

        #endregion


        #region Interface

        /// <summary>
        /// Shared by both constructors so the null check and assignment live in one place. It runs
        /// after the base constructor has already stored the id and writer.
        /// </summary>
        void construct(Resource resource)
        {
            if (resource == null)
            {
                throw new ArgumentNullException("resource");
            }

            this.resource = resource;
        }
        public SaveResourceEventArgs(string id, Resource resource)
            : base(id, true)
        {
            construct(resource);
        }
        public SaveResourceEventArgs(string id, Resource resource, BinaryWriter writer)
            : base(id, true, writer)
        {
            construct(resource);
        }

        #endregion
    }
    /// <summary>
    /// Describes an object about to be loaded: its id, whether it is a resource, and whether it
    /// lives in the current collection. The cancel flag and reader come from LoadCancelEventArgs.
    /// </summary>
    public sealed class LoadObjectCancelEventArgs : LoadCancelEventArgs
    {
        string id;
        bool isResource;
        bool objectInCurrentCollection;
        

        #region Properties

        public bool ObjectInCurrentCollection
        {
            get { return objectInCurrentCollection; }
        }
        public string Id
        {
            get { return id; }
        }
        public bool IsResource
        {
            get { return isResource; }
        }

        #endregion


        #region Interface

        void construct(string id, bool isResource)
        {
            if (id == null)
            {
                throw new ArgumentNullException("id");
            }

            this.id = id;
            this.isResource = isResource;
            // An id without any '/' names an object in the current collection. For example, "item"
            // gives true, while "group/item" or "/item" gives false.
            objectInCurrentCollection = id.IndexOf('/') < 0;
        }
        /// <summary>
        /// The four constructors differ only in what they forward to the base (reader, cancel flag,
        /// both or neither), and each then runs the same construct step.
        /// </summary>
        public LoadObjectCancelEventArgs(string id, bool isResource)
        {
            construct(id, isResource);
        }
        public LoadObjectCancelEventArgs(string id, bool isResource, bool cancel)
            : base(cancel)
        {
            construct(id, isResource);
        }
        public LoadObjectCancelEventArgs(string id, bool isResource, BinaryReader reader)
            : base(reader)
        {
            construct(id, isResource);
        }
        public LoadObjectCancelEventArgs(string id, bool isResource, BinaryReader reader, bool cancel)
            : base(reader, cancel)
        {
            construct(id, isResource);
        }

        #endregion
    }
}
