namespace Ralsavel.Resources
{
    using System;
    using System.ComponentModel;
    using System.IO;

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentSaving"/> and <see cref="ResourceCollection.Saving"/> events.
    /// </summary>
    public class SaveCancelEventArgs : CancelEventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// Never checked for null. The parameterless and cancel-only constructors leave it null,
        /// and the writer constructors store whatever they receive.
        /// </summary>
        private BinaryWriter writer;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the instance that used to write these instances of <see cref="Resource"/> to the database.
        /// </summary>
        public BinaryWriter Writer => writer;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCancelEventArgs"/> class.
        /// </summary>
        public SaveCancelEventArgs() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CancelEventArgs"/> class with a specified value indicating whether the event should be canceled.
        /// </summary>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveCancelEventArgs(bool cancel)
            : base(cancel) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCancelEventArgs"/> class with a specified instance used to write objects to the database.
        /// </summary>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        public SaveCancelEventArgs(BinaryWriter writer)
            => this.writer = writer;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCancelEventArgs"/> class with a specified instance used to write objects to the database and a value indicating whether the event should be canceled.
        /// </summary>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveCancelEventArgs(BinaryWriter writer, bool cancel)
            : base(cancel) => this.writer = writer;

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentSavingObject"/> and <see cref="ResourceCollection.SavingObject"/>.
    /// </summary>
    public class SaveObjectCancelEventArgs : SaveCancelEventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// Id can only be set during construction, so ObjectInCurrentCollection never falls out of
        /// step with it.
        /// </summary>
        private string id;

        private bool isResource;

        private bool objectInCurrentCollection;

        #endregion

        #region Create methods

        /// <summary>
        /// Runs after the base constructor, so writer and cancel are already stored when a null id
        /// throws ArgumentNullException.
        /// </summary>
        private void construct(string id, bool isResource)
        {
            if (id == null)
                throw new ArgumentNullException(nameof(id));

            this.id = id;
            this.isResource = isResource;

            // Computed once from the id: true when the id contains no
            // Path.AltDirectorySeparatorChar, which is '/' on Windows. Example: "icon" gives true,
            // "sub/icon" gives false. Backslashes are not considered.
            objectInCurrentCollection = id.IndexOf(Path.AltDirectorySeparatorChar) < 0;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the value indicating whether this object is located in the current collection.
        /// </summary>
        public bool ObjectInCurrentCollection => objectInCurrentCollection;

        /// <summary>
        /// Gets the id of the object that causing these arguments.
        /// </summary>
        public string Id => id;

        /// <summary>
        /// Gets the value indicating whether the saving object is resource.
        /// </summary>
        public bool IsResource => isResource;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveObjectCancelEventArgs"/> class.
        /// </summary>
        /// <param name="id">The id of the saving object.</param>
        /// <param name="isResource">The value indicating whether the saving object is resource.</param>
        public SaveObjectCancelEventArgs(string id, bool isResource)
            => construct(id, isResource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveObjectCancelEventArgs"/> class with a specified value indicating whether the event should be canceled.
        /// </summary>
        /// <param name="id">The id of the saving object.</param>
        /// <param name="isResource">The value indicating whether the saving object is resource.</param>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveObjectCancelEventArgs(string id, bool isResource, bool cancel)
            : base(cancel)
            => construct(id, isResource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveObjectCancelEventArgs"/> class with a specified instance used to write objects to the database.
        /// </summary>
        /// <param name="id">The id of the saving object.</param>
        /// <param name="isResource">The value indicating whether the saving object is resource.</param>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        public SaveObjectCancelEventArgs(string id, bool isResource, BinaryWriter writer)
            : base(writer)
            => construct(id, isResource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveObjectCancelEventArgs"/> class with a specified instance used to write objects to the database and a value indicating whether the event should be canceled.
        /// </summary>
        /// <param name="id">The id of the saving object.</param>
        /// <param name="isResource">The value indicating whether the saving object is resource.</param>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveObjectCancelEventArgs(string id, bool isResource, BinaryWriter writer, bool cancel)
            : base(writer, cancel)
            => construct(id, isResource);

        #endregion
    }

    /// <summary>
    /// Provides data for the <see cref="ResourceCollection.CurrentSavingResource"/> and <see cref="ResourceCollection.SavingResource"/>.
    /// </summary>
    public sealed class SaveResourceCancelEventArgs : SaveObjectCancelEventArgs
    {
        #region Fields & attributes

        /// <summary>
        /// Every constructor passes isResource as true to the base, so IsResource is always true
        /// for these arguments.
        /// </summary>
        private Resource resource;

        #endregion

        #region Create methods

        /// <summary>
        /// Runs after the base constructor has validated the id, so a null id is reported before a
        /// null resource.
        /// </summary>
        private void construct(Resource resource)
        {
            if (resource == null)
                throw new ArgumentNullException(nameof(resource));

            this.resource = resource;
        }

        #region Hidden members

        /// <summary>
        /// Gets the instance used to write these instance of <see cref="Resource"/> to database.
        /// </summary>
        public new BinaryWriter Writer => base.Writer;

        /// <summary>
        /// Gets the id of the resource that causing these arguments.
        /// </summary>
        public new string Id => base.Id;

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Gets the resource that causing these arguments.
        /// </summary>
        public Resource Resource => resource;

        #endregion

        #region Create methods

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveResourceCancelEventArgs"/> class with a specified resource.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="resource">The resource that causing these arguments.</param>
        public SaveResourceCancelEventArgs(string id, Resource resource)
            : base(id, true) => construct(resource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveResourceCancelEventArgs"/> class with a specified resource with a specified value that indicating whether the event should be canceled.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="resource">The resource that causing these arguments.</param>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveResourceCancelEventArgs(string id, Resource resource, bool cancel)
            : base(id, true, cancel) => construct(resource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveResourceCancelEventArgs"/> class with a specified instance used to write resource to database.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="resource">The resource that causing these arguments.</param>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        public SaveResourceCancelEventArgs(string id, Resource resource, BinaryWriter writer)
            : base(id, true, writer) => construct(resource);

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveResourceCancelEventArgs"/> class with a specified instance used to write resource to database and a specified value that indicating whether the event should be canceled.
        /// </summary>
        /// <param name="id">The id of the resource that causing these arguments.</param>
        /// <param name="resource">The resource that causing these arguments.</param>
        /// <param name="writer">
        /// The instance used to write these instances of <see cref="Resource"/> to database.
        /// </param>
        /// <param name="cancel">
        /// The value indicating whether the event should be canceled.
        /// </param>
        public SaveResourceCancelEventArgs(string id, Resource resource, BinaryWriter writer, bool cancel)
            : base(id, true, writer, cancel) => construct(resource);

        #endregion
    }

}
