namespace Ralsavel.Resources
{
    using System;
    using System.IO;

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentLoading"/> and <see cref="ResourceCollection.Loading"/>.
    /// </summary>
    public class LoadEventArgs : EventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// May be null. The parameterless constructor leaves it unset, and the reader constructor
        /// stores its argument unchecked.
        /// </summary>
        private BinaryReader reader;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance of stream from when this instance of <see cref="Resource"/> will be read.
        /// </summary>
        public BinaryReader Reader => reader;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadEventArgs"/> class.
        /// </summary>
        public LoadEventArgs() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadEventArgs"/> class with a specified input source to load.
        /// </summary>
        /// <param name="reader">
        /// The instance of stream from when the instance of <see cref="Resource"/> will be read.
        /// </param>
        public LoadEventArgs(BinaryReader reader) => this.reader = reader;

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentLoadingObject"/> and <see cref="ResourceCollection.LoadingObject"/> events.
    /// </summary>
    public class LoadObjectEventArgs : LoadEventArgs
    {
        #region Fields & attributes

        private string id;

        private bool isResource;

        /// <summary>
        /// Derived from Id once, at construction, and never updated afterwards.
        /// </summary>
        private bool objectInCurrentCollection;

        #endregion

        #region Create methods

        /// <summary>
        /// Runs after the base constructor, so the reader is stored before a null id throws
        /// ArgumentNullException.
        /// </summary>
        private void construct(string id, bool isResource)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id));

            this.id = id;
            this.isResource = isResource;

            // True when the id holds no Path.AltDirectorySeparatorChar, which is '/' on Windows.
            // Example: "icon" gives true, "sub/icon" gives false. Backslashes are not looked at.
            objectInCurrentCollection = id.IndexOf(Path.AltDirectorySeparatorChar) < 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the id of the object that causing these arguments.
        /// </summary>
        public string Id => id;

        /// <summary>
        /// Gets the value indicating whether this object is located in the current collection.
        /// </summary>
        public bool ObjectInCurrentCollection => objectInCurrentCollection;

        /// <summary>
        /// Gets the value indicating whether the loading object is resource.
        /// </summary>
        public bool IsResource => isResource;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadObjectEventArgs"/> class with a specified name of the type loading object.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="isResource">The value indicating whether the resource is loading.</param>
        public LoadObjectEventArgs(string id, bool isResource)
            => construct(id, isResource);

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadObjectEventArgs"/> class with a specified name of the objects to load.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="isResource">The value indicating whether the resource is loading.</param>
        /// <param name="reader">
        /// The instance of stream from when the instance of <see cref="Resource"/> will be read.
        /// </param>
        public LoadObjectEventArgs(string id, bool isResource, BinaryReader reader)
            : base(reader) => construct(id, isResource);

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentLoadingCollection"/> and <see cref="ResourceCollection.LoadingCollection"/> events.
    /// </summary>
    public sealed class LoadCollectionEventArgs : LoadObjectEventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// Both constructors pass isResource as false to the base, so IsResource is always false
        /// here.
        /// </summary>
        private ResourceCollection collection;

        #endregion

        #region Create methods

        /// <summary>
        /// Runs after the base has checked the id, so a null id is reported before a null
        /// collection.
        /// </summary>
        private void construct(ResourceCollection collection)
        {
            if (collection == null)
                throw new ArgumentNullException(nameof(collection));

            this.collection = collection;
        }

        #region Hidden members

        /// <summary>
        /// Gets the instance of stream from when the instances of <see cref="ResourceCollection"/> will be read.
        /// </summary>
        public new BinaryReader Reader => base.Reader;

        /// <summary>
        /// Gets the id of the resource that causing these arguments.
        /// </summary>
        public new string Id => base.Id;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets the collection to which belongs to the resource that causing these arguments.
        /// </summary>
        public ResourceCollection Collection => collection;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadCollectionEventArgs"/> class with a specified name of the type loading object.
        /// </summary>
        /// <param name="id">The id of the collection that causing these arguments.</param>
        public LoadCollectionEventArgs(string id, ResourceCollection collection)
            : base(id, false) => construct(collection);

        /// <summary>
        /// Initializes a new instance of the <see cref="LoadCollectionEventArgs"/> class with a specified name of the resource that loading.
        /// </summary>
        /// <param name="id">The id of the collection that causing these arguments.</param>
        /// <param name="reader">The reader used to read data to load the resources.</param>
        public LoadCollectionEventArgs(string id, ResourceCollection collection, BinaryReader reader)
            : base(id, false, reader) => construct(collection);

        #endregion
    }
}
