using System;
using System.IO;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Runtime.CompilerServices;

namespace Ralsavel.Resources
{
    public sealed partial class ResourceSystem : MarshalByRefObject, IFileUseable, ISaveable, ILoadable,
        IValueComparable, IDeepCloneable, IDisposable, IManagedEvents
    {
        #region FilenameChanged event
        /// <summary>
        /// Handlers are kept in explicit delegate fields rather than field-like events, so
        /// ClearEvents can null them all at once and each On method can test for null before
        /// raising.
        /// </summary>
        private EventHandler filenameChangedHandler;
        public event EventHandler FilenameChanged
        {
            add
            {
                filenameChangedHandler = (EventHandler)Delegate.Combine(filenameChangedHandler, value);
            }
            remove
            {
                filenameChangedHandler = (EventHandler)Delegate.Remove(filenameChangedHandler, value);
            }
        }
        #endregion

        #region RootChanging event
        /// <summary>
        /// Raised before the root is swapped. The Cancel flag on the args is never read, so a
        /// handler cannot stop the change.
        /// </summary>
        private CancelEventHandler rootChangingHandler;
        public event CancelEventHandler RootChanging
        {
            add
            {
                rootChangingHandler = (CancelEventHandler)Delegate.Combine(rootChangingHandler, value);
            }
            remove
            {
                rootChangingHandler = (CancelEventHandler)Delegate.Remove(rootChangingHandler, value);
            }
        }
        #endregion

        #region RootChanged event
        private EventHandler rootChangedHandler;
        public event EventHandler RootChanged
        {
            add
            {
                rootChangedHandler = (EventHandler)Delegate.Combine(rootChangedHandler, value);
            }
            remove
            {
                rootChangedHandler = (EventHandler)Delegate.Remove(rootChangedHandler, value);
            }
        }
        #endregion

        #region Saving event
        /// <summary>
        /// The Cancel flag is never checked after raising, so saving always goes on.
        /// </summary>
        private CancelEventHandler savingHandler;
        public event CancelEventHandler Saving
        {
            add
            {
                savingHandler = (CancelEventHandler)Delegate.Combine(savingHandler, value);
            }
            remove
            {
                savingHandler = (CancelEventHandler)Delegate.Remove(savingHandler, value);
            }
        }
        #endregion

        #region Saved event
        private EventHandler savedHandler;
        public event EventHandler Saved
        {
            add
            {
                savedHandler = (EventHandler)Delegate.Combine(savedHandler, value);
            }
            remove
            {
                savedHandler = (EventHandler)Delegate.Remove(savedHandler, value);
            }
        }
        #endregion

        #region Loading event
        /// <summary>
        /// The Cancel flag is never checked after raising, so loading always goes on.
        /// </summary>
        private CancelEventHandler loadingHandler;
        public event CancelEventHandler Loading
        {
            add
            {
                loadingHandler = (CancelEventHandler)Delegate.Combine(loadingHandler, value);
            }
            remove
            {
                loadingHandler = (CancelEventHandler)Delegate.Remove(loadingHandler, value);
            }
        }
        #endregion

        #region Loaded event
        private EventHandler loadedHandler;
        public event EventHandler Loaded
        {
            add
            {
                loadedHandler = (EventHandler)Delegate.Combine(loadedHandler, value);
            }
            remove
            {
                loadedHandler = (EventHandler)Delegate.Remove(loadedHandler, value);
            }
        }
        #endregion

        #region Disposing event
        private EventHandler disposingHandler;
        public event EventHandler Disposing
        {
            add
            {
                disposingHandler = (EventHandler)Delegate.Combine(disposingHandler, value);
            }
            remove
            {
                disposingHandler = (EventHandler)Delegate.Remove(disposingHandler, value);
            }
        }
        #endregion

        #region Disposed event
        private EventHandler disposedHandler;
        public event EventHandler Disposed
        {
            add
            {
                disposedHandler = (EventHandler)Delegate.Combine(disposedHandler, value);
            }
            remove
            {
                disposedHandler = (EventHandler)Delegate.Remove(disposedHandler, value);
            }
        }
        #endregion

        #region Initializing event
        private EventHandler initializingHandler;
        public event EventHandler Initializing
        {
            add
            {
                initializingHandler = (EventHandler)Delegate.Combine(initializingHandler, value);
            }
            remove
            {
                initializingHandler = (EventHandler)Delegate.Remove(initializingHandler, value);
            }
        }
        #endregion

        #region CrcLoadChecking event
        private CancelEventHandler crcLoadCheckingHandler;
        public event CancelEventHandler CrcLoadChecking
        {
            add
            {
                crcLoadCheckingHandler = (CancelEventHandler)Delegate.Combine(crcLoadCheckingHandler, value);
            }
            remove
            {
                crcLoadCheckingHandler = (CancelEventHandler)Delegate.Remove(crcLoadCheckingHandler, value);
            }
        }
        #endregion

        #region CrcLoadChecked event
        private EventHandler crcLoadCheckedHandler;
        public event EventHandler CrcLoadChecked
        {
            add
            {
                crcLoadCheckedHandler = (EventHandler)Delegate.Combine(crcLoadCheckedHandler, value);
            }
            remove
            {
                crcLoadCheckedHandler = (EventHandler)Delegate.Remove(crcLoadCheckedHandler, value);
            }
        }
        #endregion

        #region CrcSaveChecking event
        private CancelEventHandler crcSaveCheckingHandler;
        public event CancelEventHandler CrcSaveChecking
        {
            add
            {
                crcSaveCheckingHandler = (CancelEventHandler)Delegate.Combine(crcSaveCheckingHandler, value);
            }
            remove
            {
                crcSaveCheckingHandler = (CancelEventHandler)Delegate.Remove(crcSaveCheckingHandler, value);
            }
        }
        #endregion

        #region CrcSaveChecked event
        private EventHandler crcSaveCheckedHandler;
        public event EventHandler CrcSaveChecked
        {
            add
            {
                crcSaveCheckedHandler = (EventHandler)Delegate.Combine(crcSaveCheckedHandler, value);
            }
            remove
            {
                crcSaveCheckedHandler = (EventHandler)Delegate.Remove(crcSaveCheckedHandler, value);
            }
        }
        #endregion

        #region RemoveGarbageOnSavingFlagChanged event
        private EventHandler removeGarbageOnSavingFlagChangedHandler;
        public event EventHandler RemoveGarbageOnSavingFlagChanged
        {
            add
            {
                removeGarbageOnSavingFlagChangedHandler = (EventHandler)Delegate.Combine(removeGarbageOnSavingFlagChangedHandler, value);
            }
            remove
            {
                removeGarbageOnSavingFlagChangedHandler = (EventHandler)Delegate.Remove(removeGarbageOnSavingFlagChangedHandler, value);
            }
        }
        #endregion

        #region UseCrcSaveCheckingFlagChanged event
        private EventHandler useCrcSaveCheckingFlagChangedHandler;
        public event EventHandler UseCrcSaveCheckingFlagChanged
        {
            add
            {
                useCrcSaveCheckingFlagChangedHandler = (EventHandler)Delegate.Combine(useCrcSaveCheckingFlagChangedHandler, value);
            }
            remove
            {
                useCrcSaveCheckingFlagChangedHandler = (EventHandler)Delegate.Remove(useCrcSaveCheckingFlagChangedHandler, value);
            }
        }
        #endregion

        #region UseCrcLoadCheckingFlagChanged event
        private EventHandler useCrcLoadCheckingFlagChangedHandler;
        public event EventHandler UseCrcLoadCheckingFlagChanged
        {
            add
            {
                useCrcLoadCheckingFlagChangedHandler = (EventHandler)Delegate.Combine(useCrcLoadCheckingFlagChangedHandler, value);
            }
            remove
            {
                useCrcLoadCheckingFlagChangedHandler = (EventHandler)Delegate.Remove(useCrcLoadCheckingFlagChangedHandler, value);
            }
        }
        #endregion

        /// <summary>
        /// System identification.
        /// </summary>
        private const string sysId = "VRS";

        /// <summary>
        /// Appended by getFilename when a name has no extension at all. A name that already has any
        /// extension is left as it is.
        /// </summary>
        public const string DefaultExtension = "vrs";

        /// <summary>
        /// Id given to the fresh root collection that Initialize creates.
        /// </summary>
        public const string DefaultRootName = "Root";

        private string filename;
        private ResourceCollection root;

        /// <summary>
        /// Reset to zero by load and Initialize. No other shown code assigns these, so they stay
        /// zero unless a partial part sets them.
        /// </summary>
        private long crc;
        private long length;
        private long crcLength;

        private bool removeGarbageOnSavingFlag;
        private bool useCrcSaveCheckingFlag;
        private bool useCrcLoadCheckingFlag;

        /// <summary>
        /// Becomes true only after a file or stream load completes without throwing, and false
        /// again once a load starts.
        /// </summary>
        private bool successFlag;

        private bool isDisposed;

        /// <summary>
        /// Walks up the Container links until it reaches a collection with no container. The
        /// recursion depth equals the nesting depth, and a cycle in the links would never end.
        /// </summary>
        private ResourceCollection getRootCollection(ResourceCollection collection)
        {
            Contract.Ensures(Contract.Result<ResourceCollection>() != null);

            return (collection.Container == null) ? collection : getRootCollection(collection.Container);
        }

        /// <summary>
        /// Example: "data" becomes "data.vrs", and the result is resolved against the current
        /// directory to a full path. Path.GetFullPath throws on empty or invalid names.
        /// </summary>
        private string getFilename(string name)
        {
            Contract.Ensures(Contract.Result<string>() != null);

            if (!Path.HasExtension(name)) name = Path.ChangeExtension(name, DefaultExtension);

            name = Path.GetFullPath(name);

            return name;
        }

        /// <summary>
        /// The stream layout is the system id string followed by the root collection. load expects
        /// the same order.
        /// </summary>
        private void save(BinaryWriter writer)
        {
            Contract.Ensures(root != null);


            // Garbage removal changes the live tree before anything is written. The removed items
            // stay removed even if writing fails.
            if (removeGarbageOnSavingFlag) root.Items.RemoveExceptionItems();

            writer.Write((String)sysId);

            root.Save(writer);
        }

        private void load(BinaryReader reader)
        {
            Contract.Ensures(root != null);

            // Any other leading string is rejected before the current root is replaced.
            if (reader.ReadString() != sysId) throw new ResourceSystemException(ResourceSystemExceptionType.LoadError);

            crc = 0;
            length = 0;

            // The old root is replaced before reading. If reading throws, the system keeps a new,
            // partly loaded collection.
            root = new ResourceCollection(ResourceCollectionType.Loadable);

            // The listed failures are rewrapped as LoadError. Other exception types, such as
            // EndOfStreamException, pass through unchanged.
            try
            {
                root.Load(reader);
            }
            catch (InvalidCastException) { throw new ResourceSystemException(ResourceSystemExceptionType.LoadError); }
            catch (InvalidOperationException) { throw new ResourceSystemException(ResourceSystemExceptionType.LoadError); }
            catch (ResourceException) { throw new ResourceSystemException(ResourceSystemExceptionType.LoadError); }
            catch (ResourceCollectionException) { throw new ResourceSystemException(ResourceSystemExceptionType.LoadError); }
        }

        private void CheckDisposed()
        {
            if (isDisposed) throw new ObjectDisposedException(GetType().FullName);
        }

        private void OnFilenameChanged(EventArgs e)
        {
            Contract.Requires(e != null);

            if (filenameChangedHandler != null) filenameChangedHandler(this, e);
        }

        private void OnRootChanging(CancelEventArgs e)
        {
            Contract.Requires(e != null);

            if (rootChangingHandler != null) rootChangingHandler(this, e);
        }

        private void OnRootChanged(EventArgs e)
        {
            Contract.Requires(e != null);

            if (rootChangedHandler != null) rootChangedHandler(this, e);
        }

        private void OnSaving(CancelEventArgs e)
        {
            Contract.Requires(e != null);

            if (savingHandler != null) savingHandler(this, e);
        }

        private void OnSaved(EventArgs e)
        {
            Contract.Requires(e != null);

            if (savedHandler != null) savedHandler(this, e);
        }

        private void OnLoading(CancelEventArgs e)
        {
            Contract.Requires(e != null);

            if (loadingHandler != null) loadingHandler(this, e);
        }

        private void OnLoaded(EventArgs e)
        {
            Contract.Requires(e != null);

            if (loadedHandler != null) loadedHandler(this, e);
        }

        private void OnDisposing(EventArgs e)
        {
            Contract.Requires(e != null);

            if (disposingHandler != null) disposingHandler(this, e);
        }

        private void OnDisposed(EventArgs e)
        {
            Contract.Requires(e != null);

            if (disposedHandler != null) disposedHandler(this, e);
        }

        private void OnInitializing(EventArgs e)
        {
            Contract.Requires(e != null);

            if (initializingHandler != null) initializingHandler(this, e);
        }

        private void OnCrcLoadChecking(CancelEventArgs e)
        {
            Contract.Requires(e != null);

            if (crcLoadCheckingHandler != null) crcLoadCheckingHandler(this, e);
        }

        private void OnCrcLoadChecked(EventArgs e)
        {
            Contract.Requires(e != null);

            if (crcLoadCheckedHandler != null) crcLoadCheckedHandler(this, e);
        }

        private void OnCrcSaveChecking(CancelEventArgs e)
        {
            Contract.Requires(e != null);

            if (crcSaveCheckingHandler != null) crcSaveCheckingHandler(this, e);
        }

        private void OnCrcSaveChecked(EventArgs e)
        {
            Contract.Requires(e != null);

            if (crcSaveCheckedHandler != null) crcSaveCheckedHandler(this, e);
        }

        private void OnRemoveGarbageOnSavingFlagChanged(EventArgs e)
        {
            Contract.Requires(e != null);

            if (removeGarbageOnSavingFlagChangedHandler != null) removeGarbageOnSavingFlagChangedHandler(this, e);
        }

        private void OnUseCrcLoadCheckingFlagChanged(EventArgs e)
        {
            Contract.Requires(e != null);

            if (useCrcLoadCheckingFlagChangedHandler != null) useCrcLoadCheckingFlagChangedHandler(this, e);
        }

        private void OnUseCrcSaveCheckingFlagChanged(EventArgs e)
        {
            Contract.Requires(e != null);

            if (useCrcSaveCheckingFlagChangedHandler != null) useCrcSaveCheckingFlagChangedHandler(this, e);
        }

        /// <summary>
        /// When valueOnly is true, the other side may be a system, a collection, an indexer with a
        /// resource, or any value, and only the root contents are compared. When valueOnly is
        /// false, only another system with the same filename and an equal root counts as equal.
        /// </summary>
        internal bool GetEquals(object obj, bool valueOnly)
        {
            if (valueOnly)
            {
                if (obj is ResourceSystem)
                    return root.ValueEquals(((ResourceSystem)obj).root);
                if (obj is ResourceCollection)
                    return root.ValueEquals((ResourceCollection)obj);
                if (obj is ResourceValueIndexer && ((ResourceValueIndexer)obj).Resource != null)
                    return root.ValueEquals(((ResourceValueIndexer)obj).Resource);

                return root.ValueEquals(obj);
            }
            else
            {
                if (obj is ResourceSystem)
                {
                    return
                        filename == ((ResourceSystem)obj).filename &&
                        root.Equals(((ResourceSystem)obj).root);
                }
                return false;
            }
        }


        /// <summary>
        /// Gets a value indicating whether the System has been disposed of.
        /// </summary>
        /// <value><c>true</c> if the System has been disposed; otherwise, <c>false</c>.</value>
        public bool IsDisposed { get { return isDisposed; } }

        /// <summary>
        /// Gets or sets the linked filename of the source file, including
        /// its full path.
        /// </summary>
        /// <value>
        /// The linked filename of the source file, including its full path.
        /// </value>
        public string Filename
        {
            get { return filename; }
            // A null value clears the link. Any other value is normalised first, so "a" and
            // "a.vrs" in the same directory raise no change.
            set
            {
                Contract.Ensures(Filename == ((value == null) ? ((String)null) : getFilename(value)));

                value = (value == null) ? null : getFilename(value);
                if (filename != value) { filename = value; OnFilenameChanged(EventArgs.Empty); }
            }
        }

        /// <summary>
        /// Gets or sets the loaded resource collection. This resource collection is
        /// an root resource collection of the object model tree of the System.
        /// </summary>
        /// <value>
        /// The loaded resource collection with type
        /// <see cref="Ralsavel.Resources.ResourceCollection" /> (set-accessor value
        /// cannot be <b>null</b> and setting a value to the
        /// <see cref="Root" /> property when
        /// <see cref="Root.RootId" /> is not <b>null</b> or when
        /// <see cref="Root.IsReadOnly" /> is <c>true</c>).
        /// </value>
        /// <example>
        /// The following example demonstrates how to change a contents of the
        /// current resource collection.
        /// <code>
        ///     using System;
        ///     using Ralsavel.Resources;
        ///     
        ///     class Example
        ///     {
        ///         static void Main(string[] args)
        ///         {
        ///             ResourceSystem rs = new ResourceSystem();
        ///             rs.LoadFrom("file.vrs");
        ///             
        ///             ResourceCollection rc = rs.Root;
        ///             Random rnd = new Random();
        ///             
        ///             for (int i = 0; i &lt; 100; i++)
        ///                 rc.Items.Add("random" + i, ResourceType.Int32, rnd.Next());
        ///             
        ///             rs.SaveTo("file.vrs");
        ///         }
        ///     }
        /// </code>
        /// </example>
        public ResourceCollection Root
        {
            get
            {
                Contract.Ensures(root != null);

                return root;
            }
            // The contracts require a non-null RootId, although the doc text describes the
            // opposite condition.
            set
            {
                Contract.Requires(value != null, Contract_RootSetValueNotNull);
                Contract.Requires(root != null, Contract_RootNotNull);
                Contract.Requires(value.RootId != null, Contract_RootSetValueRootId);
                Contract.Requires(!value.IsReadOnly, Contract_RootSetValueReadOnly);
                Contract.Ensures(root != null);

                // No change
                if (ReferenceEquals(root, value)) return;

                // In modification

                OnRootChanging(new CancelEventArgs());

                // The old root is detached from this system before the new one is attached, so
                // only one collection points back here at a time.
                root.Item = null;
                value.Item = this;

                root = value;

                OnRootChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current instance was successful
        /// during a last loading procedure, and no exception of the type
        /// <see cref="Ralsavel.Resources.ResourceSystemException" /> was thrown.
        /// </summary>
        /// <value>
        /// A flag indicating whether the current instance was successful during
        /// a last loading procedure.
        /// </value>
        public bool SuccessFlag { get { return successFlag; } }

        /// <summary>
        /// Gets or sets the provider which uses for a cloning and a
        /// persistency of the custom resources. Custom resources are
        /// resources which have types of an implementation of
        /// the <see cref="ICustomResource" /> interface.
        /// </summary>
        /// <value>
        /// The provider with type <see cref="CustomResourceProvider" />,
        /// or <b>null</b> if the current instance uses only the
        /// <see cref="ResourceBehaviourProvider" />.
        /// </value>
        public CustomResourceProvider CustomProvider { get; set; }

        /// <summary>
        /// Gets or sets the provider which uses for a cloning and a
        /// persistency of the not custom resources.
        /// </summary>
        /// <value>
        /// The provider with type <see cref="ResourceBehaviourProvider" />,
        /// or <b>null</b> if the current instance uses only the
        /// <see cref="CustomProvider" />.
        /// </value>
        public ResourceBehaviourProvider BehaviourProvider { get; set; }

        /// <summary>
        /// Gets or sets a value which determines, whether a system should remove
        /// system garbage resource collections (and resources in turn) before a
        /// saving procedure.
        /// </summary>
        /// <value>
        /// A value with type <see cref="System.Boolean" />, which determines,
        /// whether a system should remove system garbage resource collections
        /// (and resources in turn) before a saving procedure.
        /// </value>
        public bool RemoveGarbageOnSavingFlag
        {
            get { return removeGarbageOnSavingFlag; }
            set
            {
                if (removeGarbageOnSavingFlag != value)
                {
                    removeGarbageOnSavingFlag = value;
                    OnRemoveGarbageOnSavingFlagChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value which determines, whether a system should use
        /// the CRC value for checking a CRC during a loaded process.
        /// </summary>
        /// <value>
        /// A value with type <see cref="System.Boolean" />, which determines,
        /// whether a system should use the CRC value for checking a CRC during
        /// a loaded process.
        /// </value>
        public bool UseCrcLoadCheckingFlag
        {
            get { return useCrcLoadCheckingFlag; }
            set
            {
                if (useCrcLoadCheckingFlag != value)
                {
                    useCrcLoadCheckingFlag = value;
                    OnUseCrcLoadCheckingFlagChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value which determines, whether a system should use
        /// the CRC value for checking a CRC during a saved process.
        /// </summary>
        /// <value>
        /// A value with type <see cref="System.Boolean" />, which determines,
        /// whether a system should use the CRC value for checking a CRC during
        /// a saved process.
        /// </value>
        public bool UseCrcSaveCheckingFlag
        {
            get { return useCrcSaveCheckingFlag; }
            set
            {
                if (useCrcSaveCheckingFlag != value)
                {
                    useCrcSaveCheckingFlag = value;
                    OnUseCrcSaveCheckingFlagChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value which determines, whether a system should use
        /// the CRC checking during a loaded or a saved process.
        /// </summary>
        /// <value>
        /// A value with type <see cref="System.Boolean" />, which determines,
        /// whether a system should use the CRC checking during a loaded or a
        /// saved process.
        /// </value>
        public bool UseCrcChecking
        {
            get { return useCrcLoadCheckingFlag && useCrcSaveCheckingFlag; }
            // Setting this writes both flags, and each flag raises its own change event if its
            // value differs.
            set { UseCrcLoadCheckingFlag = UseCrcSaveCheckingFlag = value; }
        }

        public long CRC { get { return crc; } }

        public long Length { get { return length; } }

        public long CrcLength { get { return crcLength; } }

        /// <summary>
        /// Shorthand for reading or writing the Value of a root entry by id. Failures for unknown
        /// ids come from the collection indexer.
        /// </summary>
        [IndexerName("Resource")]
        public object this[string id] { get { return root[id].Value; } set { root[id].Value = value; } }

        /// <summary>
        /// Saves a resource system to a file specified by the specified
        /// filename (for the access with write and read).
        /// </summary>
        /// <param name="filename">The file name to save to.</param>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="filename" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.NotSupportedException">
        /// <paramref name="filename" /> is in an invalid format.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="filename" /> is an empty string (<c>""</c>), contains
        /// only white space, or contains one or more invalid characters.
        /// </exception>
        /// <exception cref="System.IO.PathTooLongException">
        /// <paramref name="filename" /> has more character than the system-defined
        /// maximum number of characters.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permissions.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">
        /// <paramref name="filename" /> specified an invalid path.
        /// </exception>
        /// <exception cref="System.IO.FileNotFoundException">
        /// <paramref name="filename" /> specified a file that does not exist.
        /// </exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// The caller does not have the required permission.
        /// </exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the safing procedure.
        /// </exception>
        public void SaveTo(string filename)
        {
            CheckDisposed();

            Contract.Requires(filename != null);

            filename = getFilename(filename);

            // Opening in Append mode tests write access without truncating the file, so an
            // existing file is not emptied if the path is unusable. The Saving event runs only
            // after this probe passes.
            Ralsavel.ExceptionHelper.TestNotFormatException(() => File.Open(filename, FileMode.Append, FileAccess.Write).Close());

            OnSaving(new CancelEventArgs());

            // Create mode truncates the target. A failure during save leaves a partial file.
            using (BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create, FileAccess.Write)))
                save(writer);

            OnSaved(EventArgs.Empty);
        }

        /// <summary>
        /// Loads a resource system from a file specified by the specified
        /// filename (for the access with read) and initializes all required
        /// data.
        /// </summary>
        /// <param name="filename">The file name to save to.</param>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="filename" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.NotSupportedException">
        /// <paramref name="filename" /> is in an invalid format.
        /// </exception>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="filename" /> is an empty string (<c>""</c>), contains
        /// only white space, or contains one or more invalid characters.
        /// </exception>
        /// <exception cref="System.IO.PathTooLongException">
        /// <paramref name="filename" /> has more character than the system-defined
        /// maximum number of characters.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permissions.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="System.IO.DirectoryNotFoundException">
        /// <paramref name="filename" /> specified an invalid path.
        /// </exception>
        /// <exception cref="System.IO.FileNotFoundException">
        /// <paramref name="filename" /> specified a file that does not exist.
        /// </exception>
        /// <exception cref="System.UnauthorizedAccessException">
        /// The caller does not have the required permission.
        /// </exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the loading procedure.
        /// </exception>
        public void LoadFrom(string filename)
        {
            CheckDisposed();

            Contract.Requires(filename != null);

            filename = getFilename(filename);

            // Probes read access before raising Loading, so path errors surface before any event.
            Ralsavel.ExceptionHelper.TestNotFormatException(() => File.Open(filename, FileMode.Open, FileAccess.Read).Close());

            OnLoading(new CancelEventArgs());

            try
            {
                successFlag = false;

                using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
                    load(reader);

                // The filename becomes linked only after a successful load, and FilenameChanged
                // fires before Loaded.
                Filename = filename;
                successFlag = true;

                OnLoaded(EventArgs.Empty);
            }
            catch (IOException)
            {
                successFlag = false;
                throw new ResourceSystemException(ResourceSystemExceptionType.LoadError);
            }
            catch { successFlag = false; throw; }
        }

        /// <summary>
        /// Saves a linked resource system to an associated file specified by
        /// the linked filename property (for the access with write and read).
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// The linked filename of the current instance is <b>null</b>.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permissions.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the safing procedure.
        /// </exception>
        public void Save()
        {
            CheckDisposed();

            // Save and Load need a linked filename, which only LoadFrom or the Filename setter
            // provides. Initialize clears it.
            if (filename == null) throw new InvalidOperationException(Contract_FilenameNotNull);

            OnSaving(new CancelEventArgs());

            using (BinaryWriter writer = new BinaryWriter(File.Open(filename, FileMode.Create, FileAccess.Write)))
                save(writer);

            OnSaved(EventArgs.Empty);
        }

        /// <summary>
        /// Loads a system from an associated file specified by the linked
        /// filename property (for the access with read) and initializes all
        /// required data.
        /// </summary>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.InvalidOperationException">
        /// The linked filename of the current instance is <b>null</b>.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.Security.SecurityException">
        /// The caller does not have the required permissions.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the loading procedure.
        /// </exception>
        public void Load()
        {
            CheckDisposed();

            if (filename == null) throw new InvalidOperationException(Contract_FilenameNotNull);

            OnLoading(new CancelEventArgs());

            try
            {
                successFlag = false;

                using (BinaryReader reader = new BinaryReader(File.Open(filename, FileMode.Open, FileAccess.Read)))
                    load(reader);

                successFlag = true;

                OnLoaded(EventArgs.Empty);
            }
            catch (IOException)
            {
                successFlag = false;
                throw new ResourceSystemException(ResourceSystemExceptionType.LoadError);
            }
            catch { successFlag = false; throw; }
        }

        /// <summary>
        /// Initializing fires first, then every setting is reset without raising its flag-changed
        /// event. Afterwards the root is a new internal collection named Root.
        /// </summary>
        public void Initialize()
        {
            CheckDisposed();

            OnInitializing(EventArgs.Empty);

            removeGarbageOnSavingFlag = true;
            useCrcSaveCheckingFlag = true;
            useCrcLoadCheckingFlag = true;

            if (CustomProvider != null) CustomProvider.Clear();

            filename = null;
            successFlag = default(Boolean);

            root = new ResourceCollection(ResourceCollectionType.Internal) { Id = DefaultRootName };
            crc = length = crcLength = 0;
        }

        /// <summary>
        /// Saves a resource system to a stream (with write and read access).
        /// </summary>
        /// <param name="stream">The stream to save system to.</param>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="stream" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="System.ArgumentException">The current provider of custom
        /// resources is <c>null</c>. $To perform a current operation, the
        /// current provider of custom resources must not be <b>null</b>.
        /// </exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the safing procedure.
        /// </exception>
        public void Save(Stream stream)
        {
            Contract.Requires(stream != null);

            Ralsavel.ExceptionHelper.TestArgNull(stream, "stream");
            Ralsavel.ExceptionHelper.TestCondition<ResourceCollectionException>(
                !stream.CanRead,
                ResourceCollectionExceptionType.InvalidArgument, "stream", Contract_CompatibleStream);
            Ralsavel.ExceptionHelper.TestCondition<ResourceCollectionException>(
                !stream.CanWrite,
                ResourceCollectionExceptionType.InvalidArgument, "stream", Contract_CompatibleStream);

            // Disposing the writer also closes the caller's stream.
            using (BinaryWriter writer = new BinaryWriter(stream))
                Save(writer);
        }

        /// <summary>
        /// Loads a resource system from a stream (with read access) and
        /// initializes all required data.
        /// </summary>
        /// <param name="stream">The stream to load system from.</param>
        /// <exception cref="ObjectDisposedException">
        /// The current instance has been disposed of.
        /// </exception>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="stream" /> is <b>null</b>.
        /// </exception>
        /// <exception cref="System.OutOfMemoryException">
        /// An operation failed because there is not enough memory available.
        /// </exception>
        /// <exception cref="System.IO.IOException">An I/O error occurred.</exception>
        /// <exception cref="System.ArgumentException">The current provider of custom
        /// resources is <c>null</c>. $To perform a current operation, the
        /// current provider of custom resources must not be <b>null</b>.
        /// </exception>
        /// <exception cref="ResourceSystemException">
        /// An error occurs during the loading procedure.
        /// </exception>
        public void Load(Stream stream)
        {
            // Only read access is checked here. Unlike Save(Stream), write access is not required.
            Contract.Requires(stream != null);

            Ralsavel.ExceptionHelper.TestArgNull(stream, "stream");
            Ralsavel.ExceptionHelper.TestCondition<ResourceCollectionException>(
                !stream.CanRead,
                ResourceCollectionExceptionType.InvalidArgument, "stream", Contract_CompatibleStream);

            // Disposing the reader closes the caller's stream.
            using (BinaryReader reader = new BinaryReader(stream))
                Load(reader);
        }

        public override string ToString() { return GetType().FullName; }

        public override bool Equals(object obj) { return GetEquals(obj, false); }

        /// <summary>
        /// Mixes only the filename and the root that Equals compares, so equal systems hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int flag = 0x9140071;

                flag = flag * 0x5 ^ (filename != null ? filename.GetHashCode() : 0);
                flag = flag * 0x5 ^ root.GetHashCode();

                return flag;
            }
        }

        public bool ValueEquals(IValueComparable obj)
        {
            CheckDisposed();

            if (ReferenceEquals(this, obj)) return true;
            if (obj == null) return false;

            return GetEquals(obj, true);
        }

        public void Save(BinaryWriter writer)
        {
            CheckDisposed();

            Ralsavel.ExceptionHelper.TestArgNull(writer, "writer");
            Ralsavel.ExceptionHelper.TestArgNull(writer.BaseStream, "BaseStream");

            save(writer);
        }

        public void Load(BinaryReader reader)
        {
            CheckDisposed();

            Ralsavel.ExceptionHelper.TestArgNull(reader, "reader");
            Ralsavel.ExceptionHelper.TestArgNull(reader.BaseStream, "BaseStream");

            load(reader);
        }

        public object Clone()
        {
            CheckDisposed();

            // The clone is shallow: it shares the root collection and the same handler delegates.
            return MemberwiseClone();
        }

        public object DeepClone()
        {
            CheckDisposed();

            // The memberwise copy shares the handlers and providers, and only the root tree is
            // copied deeply.
            ResourceSystem rs = (ResourceSystem)MemberwiseClone();
            rs.root = (ResourceCollection)root.DeepClone();

            return rs;
        }

        /// <summary>
        /// Releases all resources used by the System.
        /// </summary>
        public void Dispose() { if (!isDisposed) { isDisposed = true; OnDisposing(EventArgs.Empty); OnDisposed(EventArgs.Empty); } }

        /// <summary>
        /// Only another ResourceSystem is wired up. Any other IManagedEvents argument adds nothing,
        /// and the Ensures conditions then hold only if handlers already exist.
        /// </summary>
        public void SetupEvents(IManagedEvents obj)
        {
            CheckDisposed();

            Contract.Ensures(rootChangedHandler != null);
            Contract.Ensures(savingHandler != null);
            Contract.Ensures(savedHandler != null);
            Contract.Ensures(loadingHandler != null);
            Contract.Ensures(loadedHandler != null);
            Contract.Ensures(disposingHandler != null);
            Contract.Ensures(disposedHandler != null);
            Contract.Ensures(initializingHandler != null);
            Contract.Ensures(crcLoadCheckingHandler != null);
            Contract.Ensures(crcLoadCheckedHandler != null);
            Contract.Ensures(crcSaveCheckingHandler != null);
            Contract.Ensures(crcSaveCheckedHandler != null);
            Contract.Ensures(removeGarbageOnSavingFlagChangedHandler != null);
            Contract.Ensures(useCrcSaveCheckingFlagChangedHandler != null);
            Contract.Ensures(useCrcLoadCheckingFlagChangedHandler != null);

            ResourceSystem s = obj as ResourceSystem;
            if (s != null)
            {
                RootChanging += s.collectionChange;
                RootChanged += s.collectionChange;

                Saving += s.saving;
                Saved += s.saved;
                Loading += s.loading;
                Loaded += s.loaded;

                Disposing += s.collectionDisposing;
                Disposed += s.collectionDisposed;

                Initializing += s.initializing;

                CrcLoadChecking += s.crcChecking;
                CrcLoadChecked += s.crcChecked;
                CrcSaveChecking += s.crcChecking;
                CrcSaveChecked += s.crcChecked;

                RemoveGarbageOnSavingFlagChanged += s.flagChanged;
                UseCrcSaveCheckingFlagChanged += s.flagChanged;
                UseCrcLoadCheckingFlagChanged += s.flagChanged;
            }
        }

        public void ClearEvents()
        {
            CheckDisposed();

            Contract.Ensures(rootChangedHandler == null);
            Contract.Ensures(savingHandler == null);
            Contract.Ensures(savedHandler == null);
            Contract.Ensures(loadingHandler == null);
            Contract.Ensures(loadedHandler == null);
            Contract.Ensures(disposingHandler == null);
            Contract.Ensures(disposedHandler == null);
            Contract.Ensures(initializingHandler == null);
            Contract.Ensures(crcLoadCheckingHandler == null);
            Contract.Ensures(crcLoadCheckedHandler == null);
            Contract.Ensures(crcSaveCheckingHandler == null);
            Contract.Ensures(crcSaveCheckedHandler == null);
            Contract.Ensures(removeGarbageOnSavingFlagChangedHandler == null);
            Contract.Ensures(useCrcSaveCheckingFlagChangedHandler == null);
            Contract.Ensures(useCrcLoadCheckingFlagChangedHandler == null);

            // rootChangingHandler is cleared here, although it has no matching Ensures check.
            rootChangingHandler = savingHandler = loadingHandler = crcLoadCheckingHandler = crcSaveCheckingHandler = null;
            rootChangedHandler = savedHandler = loadedHandler = disposingHandler = disposedHandler = initializingHandler =
                crcLoadCheckedHandler = crcSaveCheckedHandler = removeGarbageOnSavingFlagChangedHandler =
                useCrcSaveCheckingFlagChangedHandler = useCrcLoadCheckingFlagChangedHandler = null;
        }
    }
}
