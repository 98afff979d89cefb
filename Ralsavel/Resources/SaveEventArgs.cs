/*
 * Event arguments for saving, built in three layers. SaveEventArgs carries an optional
 * BinaryWriter, and SaveObjectEventArgs adds a required id and whether the object is a resource.
 * SaveCollectionEventArgs adds a required ResourceCollection and fixes IsResource to false.
 */
using System;
using System.IO;

namespace Ralsavel.Resources
{
    public class SaveEventArgs : EventArgs
    {
        #region Properties.

        private BinaryWriter writer;

        public BinaryWriter Writer
        {
            get { return writer; }
        }

        #endregion

        public SaveEventArgs() : base() { }

        public SaveEventArgs(BinaryWriter writer) : base() { this.writer = writer; }
    }

    public class SaveObjectEventArgs : SaveEventArgs
    {
        #region Properties.

        private string          id;          public string Id          { get { return id;          } }
        private bool            isResource;  public bool IsResource    { get { return isResource;  } }
        private bool            objectInCurrentCollection; public bool ObjectInCurrentCollection { get { return objectInCurrentCollection; } }

        #endregion

        private void construct(string id, bool isResource)
        {
            // The id is required even when no writer is supplied; both constructors share
            // construct, so the same rules apply to each.
            if (id == null) throw new ArgumentNullException("id");

            this.id         = id;
            this.isResource = isResource;
            // True only when the id has no '/' character: "item" and "" give true, "group/item"
            // gives false.
            objectInCurrentCollection = id.IndexOf('/') < 0;
        }

        public SaveObjectEventArgs(string id, bool isResource)
            : base()
        {
            construct(id, isResource);
        }

        public SaveObjectEventArgs(string id, bool isResource, BinaryWriter writer)
            : base(writer)
        {
            construct(id, isResource);
        }
    }

    public sealed class SaveCollectionEventArgs : SaveObjectEventArgs
    {
        #region Properties.

        private ResourceCollection  collection;     public ResourceCollection Collection    { get { return collection; } }

        /// <summary>
        /// These hide the base members but return exactly the base values, so reading them through
        /// either type gives the same result.
        /// </summary>
        public new BinaryWriter     Writer          { get { return base.Writer; } }
        public new string           Id              { get { return base.Id; } }

        #endregion

        private void construct(ResourceCollection collection)
        {
            if (collection == null) throw new ArgumentNullException("collection");

            this.collection = collection;
        }

        /// <summary>
        /// The base constructor runs first, so a null id throws ArgumentNullException before the
        /// null collection check in construct.
        /// </summary>
        public SaveCollectionEventArgs(string id, ResourceCollection collection)
            : base(id, false)
        {
            construct(collection);
        }

        public SaveCollectionEventArgs(string id, ResourceCollection collection, BinaryWriter writer)
            : base(id, false, writer)
        {
            construct(collection);
        }
    }
}
