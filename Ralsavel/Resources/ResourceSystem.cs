/*
 * Keeps a tree of resources under one top-level ResourceCollection and persists it to a file or
 * stream in a framed binary format. The format is a signature, a check value, a checksum, the
 * checksummed length, the total length and a library version string, followed by the collection's
 * own data. The public save and load methods raise cancelable before-events, call the private save
 * or load, then set successFlag and raise after-events; file names first pass through getFilename.
 * Save writes zeros into the header, writes the tree, then seeks back to fill in the lengths and,
 * when enabled, the checksum. Load reads the header, optionally recomputes the checksum, and
 * finally compares the consumed byte counts with the stored ones. Most public members call
 * CheckDisposed first, so they throw ObjectDisposedException once Dispose has run.
 */
using System;
using System.ComponentModel;
using System.IO;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Derives from MarshalByRefObject, so callers in another application domain get a proxy to
    /// this instance rather than a copy of it.
    /// </summary>
    public sealed class ResourceSystem : MarshalByRefObject, IFileUseable, ISaveable,
        ILoadable, IValueComparable, IDeepCloneable, ICloneable, IDisposable, IManagedEvents
    {
        /// <summary>
        /// Absolute path produced by getFilename, or an empty string from the constructors that
        /// take no name; Dispose sets it to null.
        /// </summary>
        private string filename;
        /// <summary>
        /// Kept at the top of its tree: the Root setter climbs Parent links before storing, and the
        /// collection constructors build from the topmost collection. The provider properties read
        /// and write through this field.
        /// </summary>
        private ResourceCollection root;

        /// <summary>
        /// Path.ChangeExtension inserts the dot itself, so getFilename turns "data" into
        /// "data.vrs".
        /// </summary>
        public const string DefaultExtension = "vrs";
        public const string DefaultRootName = "Root";
        /// <summary>
        /// Signature written at the start of every saved block; load rejects a block whose first
        /// sysId.Length characters differ.
        /// </summary>
        private const string sysId = "VRS";

        /// <summary>
        /// Results of the last save or load. Both reset them to zero first, and crc stays zero when
        /// save skips the checksum pass, which is also the marker load uses to skip verification.
        /// </summary>
        private long crc;
        private long length;
        private long crcLength;

        /// <summary>
        /// Cleared at the start of save, load, deep clone and event-copy operations, and set again
        /// only when they complete. It therefore stays false after an exception, a cancel or a
        /// missing file in LoadFrom.
        /// </summary>
        private bool successFlag;

        private bool isDisposed;

        #region Events

        public event EventHandler FilenameChanged;

        /// <summary>
        /// Each event typed CancelEventHandler is raised before its step. A handler that sets
        /// Cancel makes the code skip that step and its matching after-event.
        /// </summary>
        public event CancelEventHandler RootChanging;

        public event EventHandler RootChanged;

        public event CancelEventHandler Saving;

        public event EventHandler Saved;

        public event CancelEventHandler Loading;

        public event EventHandler Loaded;

        public event EventHandler Disposing;

        public event EventHandler Disposed;

        public event EventHandler Initializing;

        public event CancelEventHandler CrcLoadChecking;

        public event EventHandler CrcLoadChecked;

        public event CancelEventHandler CrcSaveChecking;

        public event EventHandler CrcSaveChecked;

        public event EventHandler RemoveGarbageOnSavingFlagChanged;

        public event EventHandler UseCrcSaveCheckingFlagChanged;

        public event EventHandler UseCrcLoadCheckingFlagChanged;

        #endregion

        #region Flags

        /// <summary>
        /// All three flags start true. The copy constructor carries over only
        /// useCrcSaveCheckingFlag, so a copy has the other two at true whatever the source had.
        /// </summary>
        private bool removeGarbageOnSavingFlag = true;
        private bool useCrcSaveCheckingFlag = true;
        private bool useCrcLoadCheckingFlag = true;

        #endregion

        #region Methods

        /// <summary>
        /// Climbs Parent links to the top of the tree. For a grandchild of the top collection it
        /// returns that top collection, and for a collection without a parent it returns the
        /// argument itself.
        /// </summary>
        private ResourceCollection getRootCollection(ResourceCollection collection)
        {
            while (collection.Parent != null) collection = collection.Parent;
            return collection;
        }

        /// <summary>
        /// Adds the default extension only when the name has none, and makes relative names
        /// absolute against the current directory at call time. Example: "data" in /work becomes
        /// /work/data.vrs, while "data.bin" keeps its extension.
        /// </summary>
        private string getFilename(string name)
        {
            string filename;

            if (!Path.HasExtension(name)) filename = Path.ChangeExtension(name, DefaultExtension);
            else filename = name;

            if (!Path.IsPathRooted(filename))
                filename = Path.Combine(Environment.CurrentDirectory, filename);

            return filename;
        }

        #region Save & Load

        /// <summary>
        /// Writes, in order: the sysId characters, the check value, crc, crcLength, length, the
        /// version string, then the tree. The numbers are written as zeros first so the tree can
        /// follow them, and the stream is repositioned afterwards to patch them. BaseStream must
        /// therefore support seeking.
        /// </summary>
        private void save(BinaryWriter writer)
        {
            // Garbage removal, when enabled, happens before anything is written, so the saved tree
            // reflects it.
            if (removeGarbageOnSavingFlag) root.RemoveUnknownCustomInfo(true, true);

            crc = 0;
            length = 0;
            crcLength = 0;

            long startPos, pos1, pos2, pos3;

            startPos = writer.BaseStream.Position;
            ResourceTools.WriteChars(writer, sysId);
            // pos1 marks the check value and crc fields, which are patched last. pos2 marks the
            // start of the checksummed region, which begins at the crcLength field itself.
            pos1 = writer.BaseStream.Position;
            long checkValue = 0;
            writer.Write(checkValue);
            writer.Write(crc);
            pos2 = writer.BaseStream.Position;
            writer.Write(crcLength);
            writer.Write(length);
            writer.Write(VersionControl.LibraryVersion);
            root.Save(writer);
            // Example: with startPos 100, pos2 120 and pos3 600, length is 500, the whole block
            // including the signature. crcLength is 480, measured from the crcLength field to the
            // end of the tree.
            pos3 = writer.BaseStream.Position;
            length = pos3 - startPos;
            crcLength = pos3 - pos2;
            // Both lengths are patched before the checksum pass, so the checksum covers their
            // final values rather than the zeros written earlier.
            writer.BaseStream.Position = pos2;
            writer.Write(crcLength);
            writer.Write(length);
            writer.BaseStream.Position = pos3;

            // Without the checksum pass, the check value and crc stay zero in the output, and load
            // treats a zero crc as unchecked.
            if (!useCrcSaveCheckingFlag) return;

            CancelEventArgs e = new CancelEventArgs();
            OnCrcSaveChecking(e);
            if (e.Cancel) return;

            // GetCheckSum gets the stream positioned at pos2 and a count of crcLength bytes. This
            // is the same region load later rechecks, starting from its own pos1.
            writer.BaseStream.Position = pos2;
            crc = ResourceTools.GetCheckSum(writer.BaseStream, crcLength);
            // Example: a crc of 7000 over 480 bytes gives a check value of 7480. Load compares
            // this sum to guard the two header fields themselves.
            checkValue = crc + crcLength;
            writer.BaseStream.Position = pos1;
            writer.Write(checkValue);
            writer.Write(crc);
            // The position goes back to the end of the block, so a caller can keep writing after
            // it.
            writer.BaseStream.Position = pos3;

            OnCrcSaveChecked(new EventArgs());
        }

        /// <summary>
        /// Reads the layout written by save into the existing root. Here pos1 is the start of the
        /// checksummed region, matching save's pos2, and pos3 is the position right after
        /// crcLength, where the length field follows.
        /// </summary>
        private void load(BinaryReader reader)
        {
            crc = 0;
            length = 0;
            crcLength = 0;

            long startPos, pos1, pos2, pos3;

            startPos = reader.BaseStream.Position;

            string str = ResourceTools.ReadChars(reader, sysId.Length);
            if (!str.Equals(sysId)) throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadError,
                "Ошибка идентификатора раздела при загрузке ресурсов (ResourceSystem)");

            long checkValue, storedCrc;

            checkValue = reader.ReadInt64();
            storedCrc = reader.ReadInt64();
            pos1 = reader.BaseStream.Position;
            crcLength = reader.ReadInt64();
            // This test runs only when a crc is stored, so a block saved without the checksum pass
            // gets through with both fields zero. With crc 7000 and crcLength 480, the stored
            // check value must be 7480. The test runs even when useCrcLoadCheckingFlag is off.
            if (checkValue != storedCrc + crcLength && storedCrc != 0)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadCrcError,
                    "Ошибка в контрольной сумме CRC-блока при загрузке объекта ResourceSystem");
            pos3 = reader.BaseStream.Position;

            // The checksum is recomputed before the tree is read, over crcLength bytes from pos1.
            // The stream is then put back at pos3, whatever position the checksum pass left it at.
            if (storedCrc != 0 && useCrcLoadCheckingFlag)
            {
                CancelEventArgs e = new CancelEventArgs();
                OnCrcLoadChecking(e);
                if (!e.Cancel)
                {
                    reader.BaseStream.Position = pos1;
                    crc = ResourceTools.GetCheckSum(reader.BaseStream, crcLength);
                    if (crc != storedCrc) throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadCrcError,
                        "Несовпадение подсчитанной и декларированной контрольных сумм при загрузке объекта ResourceSystem");
                    reader.BaseStream.Position = pos3;
                    OnCrcLoadChecked(new EventArgs());
                }
            }

            // length is read only after the checksum pass. It does not limit how much is read; it
            // is compared with the consumed bytes at the end.
            length = reader.ReadInt64();
            string ver = reader.ReadString();
            // The version is verified before any tree data is read, so an incompatible block fails
            // without root.Load being called.
            if (!VersionControl.Verify(ver, VersionControl.ResourceSystem)) throw new ResourceSystemException(this,
                ResourceSystemExceptionType.LoadError, "Версия загружаемой системы ресурсов несовместима с текущей версией библиотеки");
            // root.Load fills the current root rather than a new collection.
            // IgnoreReadOnlyCommandFlag is set beforehand and is not reset afterwards.
            root.IgnoreReadOnlyCommandFlag = true;
            root.Load(reader);
            pos2 = reader.BaseStream.Position;
            long len = pos2 - startPos;
            long crcLen = pos2 - pos1;

            // Both lengths are recounted from the bytes consumed. With startPos 100, pos1 120 and
            // the tree ending at 600, len must be 500 and crcLen 480 to match the stored values.
            // Otherwise LoadCrcError is thrown, after root has already been loaded.
            if (len != length || crcLen != crcLength)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadCrcError,
                    "Несовпадение подсчитанных и декларированных размеров при загрузке объекта ResourceSystem");
        }

        #endregion

        #region Check & Raise

        /// <summary>
        /// isDisposed is set by Dispose before it releases fields, so every member that calls this
        /// throws from that point on.
        /// </summary>
        private void CheckDisposed()
        {
            if (isDisposed) throw new ObjectDisposedException("ResourceSystem");
        }

        /// <summary>
        /// Each raiser tests the delegate for null, because invoking an event field with no
        /// subscribers throws NullReferenceException.
        /// </summary>
        private void OnFilenameChanged(EventArgs e)
        {
            if (FilenameChanged != null) FilenameChanged(this, e);
        }

        private void OnRootChanging(CancelEventArgs e)
        {
            if (RootChanging != null) RootChanging(this, e);
        }

        private void OnRootChanged(EventArgs e)
        {
            if (RootChanged != null) RootChanged(this, e);
        }

        private void OnSaving(CancelEventArgs e)
        {
            if (Saving != null) Saving(this, e);
        }

        private void OnSaved(EventArgs e)
        {
            if (Saved != null) Saved(this, e);
        }

        private void OnLoading(CancelEventArgs e)
        {
            if (Loading != null) Loading(this, e);
        }

        private void OnLoaded(EventArgs e)
        {
            if (Loaded != null) Loaded(this, e);
        }

        private void OnDisposing(EventArgs e)
        {
            if (Disposing != null) Disposing(this, e);
        }

        private void OnDisposed(EventArgs e)
        {
            if (Disposed != null) Disposed(this, e);
        }

        private void OnInitializing(EventArgs e)
        {
            if (Initializing != null) Initializing(this, e);
        }

        private void OnCrcLoadChecking(CancelEventArgs e)
        {
            if (CrcLoadChecking != null) CrcLoadChecking(this, e);
        }

        private void OnCrcLoadChecked(EventArgs e)
        {
            if (CrcLoadChecked != null) CrcLoadChecked(this, e);
        }

        private void OnCrcSaveChecking(CancelEventArgs e)
        {
            if (CrcSaveChecking != null) CrcSaveChecking(this, e);
        }

        private void OnCrcSaveChecked(EventArgs e)
        {
            if (CrcSaveChecked != null) CrcSaveChecked(this, e);
        }

        private void OnRemoveGarbageOnSavingFlagChanged(EventArgs e)
        {
            if (RemoveGarbageOnSavingFlagChanged != null)
                RemoveGarbageOnSavingFlagChanged(this, e);
        }

        private void OnUseCrcLoadCheckingFlagChanged(EventArgs e)
        {
            if (UseCrcLoadCheckingFlagChanged != null)
                UseCrcLoadCheckingFlagChanged(this, e);
        }

        private void OnUseCrcSaveCheckingFlagChanged(EventArgs e)
        {
            if (UseCrcSaveCheckingFlagChanged != null)
                UseCrcSaveCheckingFlagChanged(this, e);
        }

        #endregion

        #region Equals

        /// <summary>
        /// Shared by Equals and ValueEquals. Null gives false, a non-ResourceSystem falls back to
        /// object reference equality, and both instances must be undisposed or
        /// ObjectDisposedException is thrown. valueOnly skips the filename test, so two systems
        /// with different paths but equal trees are value-equal yet not Equal.
        /// </summary>
        internal bool GetEquals(object obj, bool valueOnly)
        {
            CheckDisposed();
            if (obj == null) return false;
            ResourceSystem system = obj as ResourceSystem;
            if (system == null) return base.Equals(obj);
            system.CheckDisposed();
            // String != compares contents ordinally, so the paths must match exactly, including
            // case.
            if (filename != system.filename && !valueOnly) return false;
            if (!root.GetEquals(system.root, valueOnly)) return false;
            return true;
        }

        #endregion

        #endregion

        #region Properties

        public bool IsDisposed { get { return isDisposed; } }

        public string Filename
        {
            get
            {
                CheckDisposed();
                return filename;
            }
            // Normalizes the value through getFilename and raises FilenameChanged only when the
            // normalized result differs. In the named constructors filename is still null, so the
            // first assignment always counts as a change.
            set
            {
                CheckDisposed();
                if (value == null) throw new ArgumentNullException("ResourceSystem.Filename");
                string str = getFilename(value);
                if (filename == null || !filename.Equals(str))
                {
                    filename = str;
                    OnFilenameChanged(new EventArgs());
                }
            }
        }

        public ResourceCollection Root
        {
            get
            {
                CheckDisposed();
                return root;
            }
            // The cancel check happens before any change. The comparison uses the argument itself,
            // so passing a child of the current root still raises both events even though climbing
            // lands on the same collection. A new root without a CustomProvider gets one built
            // from the old root's provider.
            set
            {
                CheckDisposed();
                if (value == null) throw new ArgumentNullException("ResourceSystem.Root");
                if (root != value)
                {
                    CancelEventArgs e = new CancelEventArgs();
                    OnRootChanging(e);
                    if (e.Cancel) return;

                    ResourceCollection oldRoot = root;
                    root = getRootCollection(value);
                    if (root.CustomProvider == null)
                        root.CustomProvider = new CustomResourceProvider(oldRoot.CustomProvider);
                    OnRootChanged(new EventArgs());
                }
            }
        }

        public bool SuccessFlag
        {
            get
            {
                CheckDisposed();
                return successFlag;
            }
        }

        /// <summary>
        /// Both provider properties live on root rather than on this object, so replacing Root also
        /// changes what they return.
        /// </summary>
        public CustomResourceProvider CustomProvider
        {
            get
            {
                CheckDisposed();
                return root.CustomProvider;
            }
            set
            {
                CheckDisposed();
                if (value == null)
                    throw new ArgumentNullException("ResourceSystem.CustomProvider");
                root.CustomProvider = value;
            }
        }

        public ResourceBehaviourProvider BehaviourProvider
        {
            get
            {
                CheckDisposed();
                return root.BehaviourProvider;
            }
            set
            {
                CheckDisposed();
                if (value == null)
                    throw new ArgumentNullException("ResourceSystem.BehaviourProvider");
                root.BehaviourProvider = value;
            }
        }

        public bool RemoveGarbageOnSavingFlag
        {
            get
            {
                CheckDisposed();
                return removeGarbageOnSavingFlag;
            }
            set
            {
                CheckDisposed();
                if (removeGarbageOnSavingFlag != value)
                {
                    removeGarbageOnSavingFlag = value;
                    OnRemoveGarbageOnSavingFlagChanged(new EventArgs());
                }
            }
        }

        public bool UseCrcLoadCheckingFlag
        {
            get
            {
                CheckDisposed();
                return useCrcLoadCheckingFlag;
            }

            set
            {
                CheckDisposed();
                if (useCrcLoadCheckingFlag != value)
                {
                    useCrcLoadCheckingFlag = value;
                    OnUseCrcLoadCheckingFlagChanged(new EventArgs());
                }
            }
        }

        public bool UseCrcSaveCheckingFlag
        {
            get
            {
                CheckDisposed();
                return useCrcSaveCheckingFlag;
            }

            set
            {
                CheckDisposed();
                if (useCrcSaveCheckingFlag != value)
                {
                    useCrcSaveCheckingFlag = value;
                    OnUseCrcSaveCheckingFlagChanged(new EventArgs());
                }
            }
        }

        public bool UseCrcChecking
        {
            // Reads true only when both flags are on. Setting assigns through both properties, so
            // each raises its own changed event only if its value actually changes.
            get
            {
                CheckDisposed();
                return useCrcLoadCheckingFlag && useCrcSaveCheckingFlag;
            }
            set
            {
                CheckDisposed();
                UseCrcLoadCheckingFlag = value;
                UseCrcSaveCheckingFlag = value;
            }
        }

        /// <summary>
        /// КС всех данных коллекции.
        /// </summary>
        public long CRC
        {
            // Reflects the last save or load. After a save whose checksum pass was skipped or
            // cancelled, it is zero.
            get
            {
                CheckDisposed();
                return crc;
            }
        }

        /// <summary>
        /// Длина всех данных коллекции.
        /// </summary>
        public long Length
        {
            // Counts the signature too, unlike CrcLength. After a load it holds the stored value,
            // which load compared with the bytes actually read.
            get
            {
                CheckDisposed();
                return length;
            }
        }

        /// <summary>
        /// Длина данных, по которым считается КС.
        /// </summary>
        public long CrcLength
        {
            get
            {
                CheckDisposed();
                return crcLength;
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts with a fresh root named DefaultRootName and its own custom and behaviour
        /// providers. filename is empty, so Save() fails until Filename is set.
        /// </summary>
        public ResourceSystem()
        {
            filename = "";
            root = new ResourceCollection(DefaultRootName);
            root.CustomProvider = new CustomResourceProvider();
            root.BehaviourProvider = new ResourceBehaviourProvider();
        }

        /// <summary>
        /// Assigns through the Filename property, so a null name throws ArgumentNullException and
        /// the name is normalized to an absolute path.
        /// </summary>
        public ResourceSystem(string filename)
        {
            this.Filename = filename;
            root = new ResourceCollection(DefaultRootName);
            root.CustomProvider = new CustomResourceProvider();
            root.BehaviourProvider = new ResourceBehaviourProvider();
        }

        /// <summary>
        /// Stores a new ResourceCollection built from the topmost collection of the argument, not
        /// the argument itself. No providers are assigned here.
        /// </summary>
        public ResourceSystem(ResourceCollection collection)
        {
            if (collection == null) throw new ArgumentNullException("ResourceSystem.collection");
            this.filename = "";
            this.root = new ResourceCollection(getRootCollection(collection));
        }

        public ResourceSystem(string filename, ResourceCollection collection)
        {
            if (collection == null) throw new ArgumentNullException("ResourceSystem.collection");
            this.Filename = filename;
            this.root = new ResourceCollection(getRootCollection(collection));
        }

        /// <summary>
        /// Copies the filename and only the save-checking flag; the tree is a new
        /// ResourceCollection built from the source root. Event subscribers are not copied here;
        /// Clone adds them through SetupEvents.
        /// </summary>
        public ResourceSystem(ResourceSystem system)
        {
            if (system == null) throw new ArgumentNullException("ResourceSystem.system");
            system.CheckDisposed();
            this.filename = system.filename;
            this.useCrcSaveCheckingFlag = system.useCrcSaveCheckingFlag;
            this.root = new ResourceCollection(system.root);
        }

        #endregion

        #region Indexers

        /// <summary>
        /// IndexerName exposes the indexer under the name Resource to languages that use named
        /// indexed properties. Reads return the Value of what root.Get finds, and writes go
        /// straight to root.Set without raising this class's events.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Resource")]
        public object this[string id]
        {
            get { return root.Get(id).Value; }
            set { root.Set(id, value); }
        }

        #endregion

        #region Saving methods

        /// <summary>
        /// The parameter shadows the field, so the normalized name is used for this save only and
        /// Filename is not changed. FileMode.Create creates the file or truncates an existing one.
        /// </summary>
        public void SaveTo(string filename)
        {
            CheckDisposed();
            successFlag = false;
            if (filename == null)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.SaveError,
                    "Не задано имя файла для сохранения ресурсов");
            else if (filename.Length == 0)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.SaveError,
                    "Не задано имя файла для сохранения ресурсов");

            filename = getFilename(filename);

            SaveCancelEventArgs e = new SaveCancelEventArgs();
            OnSaving(e);
            if (e.Cancel) return;

            FileStream stream = null;
            BinaryWriter writer = null;

            try
            {
                stream = File.Open(filename, FileMode.Create);
                writer = new BinaryWriter(stream);
                save(writer);
            }
            catch (IOException e1)
            {
                // Only IOException is wrapped as SaveError. Other exceptions, such as
                // UnauthorizedAccessException, which does not derive from IOException, pass
                // through unchanged.
                throw new ResourceSystemException(this,
                    ResourceSystemExceptionType.SaveError,
                    "Ошибка при открытии файла для записи", e1);
            }
            finally
            {
                // Closing the writer also closes its stream. The stream is closed directly only
                // when the writer was never created.
                if (writer != null) writer.Close();
                else if (stream != null) stream.Close();
            }

            // Reached only when no exception escaped, so Saved is never raised for a failed save.
            successFlag = true;
            OnSaved(new SaveEventArgs());
        }

        /// <summary>
        /// Same validation, normalization and cancel rules as SaveTo. Opening uses FileMode.Open,
        /// so a missing file is treated as a new, empty store instead of an error.
        /// </summary>
        public void LoadFrom(string filename)
        {
            CheckDisposed();
            successFlag = false;
            if (filename == null)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadError,
                    "Не задано имя файла для загрузки ресурсов");
            else if (filename.Length == 0)
                throw new ResourceSystemException(this, ResourceSystemExceptionType.LoadError,
                    "Не задано имя файла для загрузки ресурсов");

            filename = getFilename(filename);

            LoadCancelEventArgs e = new LoadCancelEventArgs();
            OnLoading(e);
            if (e.Cancel) return;

            FileStream stream = null;
            BinaryReader reader = null;

            try
            {
                stream = File.Open(filename, FileMode.Open);
                reader = new BinaryReader(stream);
                // An empty file is treated as uninitialized: Initializing is raised and nothing is
                // read, yet the method still sets successFlag and raises Loaded.
                if (reader.PeekChar() == -1) OnInitializing(new EventArgs());
                else load(reader);
            }
            catch (FileNotFoundException)
            {
                // This catch has to come before the IOException one, because FileNotFoundException
                // derives from IOException. The early return leaves successFlag false and raises
                // no Loaded, unlike the empty-file case.
                OnInitializing(new EventArgs());
                return;
            }
            catch (IOException e1)
            {
                // Other IO failures, including DirectoryNotFoundException, are wrapped as
                // LoadError.
                throw new ResourceSystemException(this,
                    ResourceSystemExceptionType.LoadError,
                    "Ошибка при открытии файла для чтения", e1);
            }
            finally
            {
                if (reader != null) reader.Close();
                else if (stream != null) stream.Close();
            }

            successFlag = true;
            OnLoaded(new LoadEventArgs());
        }

        public void Save()
        {
            // Uses the stored filename. With the empty name from the default constructor, SaveTo
            // throws a SaveError.
            SaveTo(filename);
        }

        public void Load()
        {
            LoadFrom(filename);
        }

        public void Initialize()
        {
            // Both ignore flags are set before ClearAll and stay set afterwards. The tree is
            // emptied in place, so the root object itself is kept.
            root.IgnoreReadOnlyCommandFlag = true;
            root.IgnoreInnerReadOnlyCommandFlag = true;
            root.ClearAll();
            OnInitializing(new EventArgs());
        }

        #endregion

        #region Saving methods

        /// <summary>
        /// Сохраняет данную коллекцию в поток.
        /// </summary>
        /// <param name="stream">Поток с данными о коллекции.</param>
        public void Save(Stream stream)
        {
            CheckDisposed();
            if (stream == null) throw new ArgumentNullException("stream");
            // The BinaryWriter is not closed, so the caller keeps ownership of the stream. The
            // stream must be seekable, because save reads and sets its Position.
            Save(new BinaryWriter(stream));
        }

        /// <summary>
        /// Загружает данные о коллекции из потока.
        /// </summary>
        /// <param name="stream">Поток с данными о коллекции.</param>
        public void Load(Stream stream)
        {
            CheckDisposed();
            if (stream == null) throw new ArgumentNullException("stream");
            // The reader is not closed, so the stream stays open for the caller. Reading
            // BaseStream.Position requires a seekable stream.
            Load(new BinaryReader(stream));
        }

        #endregion

        #region IResourceComparable Members

        /// <summary>
        /// Получает строковое описание коллекции.
        /// </summary>
        /// <returns>Строка "ResourceSystem: Filename="путь к файлу"".</returns>
        public override string ToString()
        {
            CheckDisposed();
            return "ResourceSystem: Filename=\"" + this.filename + "\"";
        }

        /// <summary>
        /// Проверяет равенство с заданным объектом. Сравнивает все данные объектов.
        /// </summary>
        /// <param name="obj">Объект, равенство с которым проверяется.</param>
        /// <returns>true - если все данные равны.</returns>
        public override bool Equals(object obj)
        {
            // Includes the filename in the comparison, matching GetHashCode, which hashes only the
            // filename.
            return GetEquals(obj, false);
        }

        /// <summary>
        /// Получает хеш-код по имени файла, поэтому равные системы имеют равный хеш-код.
        /// </summary>
        public override int GetHashCode()
        {
            CheckDisposed();
            return filename.GetHashCode();
        }

        /// <summary>
        /// Проверяет равенство с заданным объектом. Сравнивает значения всех ресурсов объектов.
        /// </summary>
        /// <param name="obj">Объект, значения с которым проверяются.</param>
        /// <returns>true - если все значения данных равны.</returns>
        public bool ValueEquals(IValueComparable obj)
        {
            return GetEquals(obj, true);
        }

        #endregion

        #region ISaveable Members

        public void Save(BinaryWriter writer)
        {
            // Unlike SaveTo, this does not wrap IOException; failures from the writer propagate as
            // they are. successFlag is cleared before the null check, so a null writer also leaves
            // it false.
            CheckDisposed();
            successFlag = false;
            if (writer == null) throw new ArgumentNullException("writer");
            SaveCancelEventArgs e = new SaveCancelEventArgs();
            OnSaving(e);
            if (e.Cancel) return;
            save(writer);
            successFlag = true;
            OnSaved(new SaveEventArgs());
        }

        #endregion

        #region ILoadable Members

        public void Load(BinaryReader reader)
        {
            // A cancelled Loading leaves root untouched and successFlag false. An exception thrown
            // inside load may leave root partly filled.
            CheckDisposed();
            successFlag = false;
            if (reader == null) throw new ArgumentNullException("reader");
            LoadCancelEventArgs e = new LoadCancelEventArgs();
            OnLoading(e);
            if (e.Cancel) return;
            load(reader);
            successFlag = true;
            OnLoaded(new LoadEventArgs());
        }
        
        #endregion

        #region ICloneable Members

        public object Clone()
        {
            // rsys is set to null only after SetupEvents returns. The finally therefore disposes a
            // half-built copy but lets a finished one through. The copy shares this instance's
            // event subscribers through the copied delegates.
            CheckDisposed();
            ResourceSystem rsys = null, toReturn = null;
            try
            {
                rsys = new ResourceSystem(this);
                rsys.SetupEvents(this);
                toReturn = rsys;
                rsys = null;
            }
            finally { if (rsys != null) rsys.Dispose(); }
            return toReturn;
        }
        
        #endregion

        #region IDeepCloneable Members

        /// <summary>
        /// Make a deep copy of this object.
        /// If resource has an unknown type or unknown custom section,
        /// then this ones will not be copied.
        /// </summary>
        public object DeepClone()
        {
            // Starts from Clone, so the filename, the save-checking flag and the subscribers come
            // along. It then replaces the copy's root with root.DeepClone and gives that a cloned
            // custom provider when this root has one. The successFlag changes apply to this
            // instance, not to the copy.
            CheckDisposed();
            successFlag = false;
            ResourceSystem rsys = this.Clone() as ResourceSystem;
            if (rsys == null) return null;
            rsys.root = (ResourceCollection)this.root.DeepClone();
            CustomResourceProvider provider = root.CustomProvider;
            if (provider != null)
                rsys.root.CustomProvider = (CustomResourceProvider)provider.Clone();
            successFlag = true;
            return rsys;
        }
        
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // A second call returns at once. That includes a call made from a Disposed handler,
            // because isDisposed is set before that event.
            if (isDisposed) return;

            // Raised while isDisposed is still false, so Disposing handlers can still read
            // properties. Disposed handlers run after root is cleared, when properties throw
            // ObjectDisposedException.
            OnDisposing(new EventArgs());

            isDisposed = true;

            this.filename = null;
            CustomResourceProvider provider = root.CustomProvider;
            root.Dispose();
            this.root = null;

            OnDisposed(new EventArgs());

            GC.SuppressFinalize(this);
        }
        
        #endregion

        #region IManagedEvents Members

        public void SetupEvents(IManagedEvents obj)
        {
            // Replaces each of the seventeen event fields with the source's delegate instead of
            // adding to it, so subscribers already here are dropped. Delegates are immutable, so
            // later subscriptions on either object do not reach the other. A non-ResourceSystem
            // argument is passed to ResourceTools.ThrowSetupEventsException.
            CheckDisposed();
            successFlag = false;
            if (obj == null) throw new ArgumentNullException("SetupEvents.obj");
            ResourceSystem resourceFile = obj as ResourceSystem;
            if (resourceFile == null) ResourceTools.ThrowSetupEventsException("ResourceSystem");
            CrcLoadChecked = resourceFile.CrcLoadChecked;
            CrcLoadChecking = resourceFile.CrcLoadChecking;
            CrcSaveChecked = resourceFile.CrcSaveChecked;
            CrcSaveChecking = resourceFile.CrcSaveChecking;
            Disposed = resourceFile.Disposed;
            Disposing = resourceFile.Disposing;
            FilenameChanged = resourceFile.FilenameChanged;
            Initializing = resourceFile.Initializing;
            Loaded = resourceFile.Loaded;
            Loading = resourceFile.Loading;
            RemoveGarbageOnSavingFlagChanged = resourceFile.RemoveGarbageOnSavingFlagChanged;
            RootChanged = resourceFile.RootChanged;
            RootChanging = resourceFile.RootChanging;
            Saved = resourceFile.Saved;
            Saving = resourceFile.Saving;
            UseCrcLoadCheckingFlagChanged = resourceFile.UseCrcLoadCheckingFlagChanged;
            UseCrcSaveCheckingFlagChanged = resourceFile.UseCrcSaveCheckingFlagChanged;
            successFlag = true;
        }

        public void ClearEvents()
        {
            // Removes every subscriber from all seventeen events, for example so a copy made by
            // Clone stops sharing the source's handlers.
            CheckDisposed();
            successFlag = false;
            CrcLoadChecked = null;
            CrcLoadChecking = null;
            CrcSaveChecked = null;
            CrcSaveChecking = null;
            Disposed = null;
            Disposing = null;
            FilenameChanged = null;
            Initializing = null;
            Loaded = null;
            Loading = null;
            RemoveGarbageOnSavingFlagChanged = null;
            RootChanged = null;
            RootChanging = null;
            Saved = null;
            Saving = null;
            UseCrcLoadCheckingFlagChanged = null;
            UseCrcSaveCheckingFlagChanged = null;
            successFlag = true;
        }
        
        #endregion
    }
}
