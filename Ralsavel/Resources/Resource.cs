using System;
using System.IO;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Resources
{
    /// <summary>
    /// Элемент ресурса: именованное типизированное значение со значением по умолчанию, флагами,
    /// провайдерами произвольных значений и поведения и двоичным сохранением.
    /// </summary>
    /// <remarks>
    /// Тип ресурса задаётся первым значением; последующие значения и значение по умолчанию должны
    /// быть того же типа (если флаг <c>DontConvertTypesFlag</c> провайдера поведения не установлен,
    /// простое значение сначала приводится к этому типу). Произвольные значения хранятся в оболочках
    /// <c>ICustomResource</c>, которые даёт <c>CustomResourceProvider</c>.
    /// </remarks>
    public sealed class Resource : MarshalByRefObject, ISaveable, ILoadable, IResettable, IManagedValue,
        IValueComparable, IDeepCloneable, ICloneable, IDisposable
    {
        #region fields

        /// <summary>
        /// Marker written at the start of every resource block; load compares exactly resId.Length
        /// characters with it.
        /// </summary>
        private const string resId = "RS";

        /// <summary>
        /// Element types of the simple resource types, in the order of <c>ResourceType</c>: the
        /// value at index i is <c>ResourceType</c> i + 2, an array of it i + 18.
        /// </summary>
        private static readonly Type[] simpleTypes = new Type[]
            {
            typeof(short), typeof(int), typeof(long), typeof(ushort), typeof(uint), typeof(ulong),
            typeof(string), typeof(bool), typeof(byte), typeof(sbyte), typeof(char), typeof(decimal),
            typeof(float), typeof(double), typeof(DateTime)
            };

        private ResourceType type;
        private Identifier name;
        private object value;
        private object defaultValue;

        /// <summary>
        /// Флаг необходимости не сохранять значение по умолчанию данного ресурса.
        /// </summary>
        private bool dontSaveDefaultValueFlag;

        private CustomResourceProvider provider;
        private ResourceBehaviourProvider behaviour;
        private bool hiddenFlag;
        private bool readOnlyFlag;

        /// <summary>
        /// One-shot gate: opens the next write or Reset of a read-only resource and is used up by it.
        /// </summary>
        private bool ignoreReadOnlyCommandFlag;

        /// <summary>
        /// Размер блока данных последнего сохранения или загрузки.
        /// </summary>
        private uint length;

        private bool isDisposed;

        #endregion

        #region health

        private void CheckDisposed()
            {
            if (isDisposed)
                {
                throw new ObjectDisposedException("Resource");
                }
            }

        /// <summary>
        /// The gate for writes: the ignore flag is cleared here whether or not it was needed, so
        /// every guarded operation consumes it.
        /// </summary>
        private void checkResourceReadOnly()
            {
            bool result = readOnlyFlag && !ignoreReadOnlyCommandFlag;
            ignoreReadOnlyCommandFlag = false;

            if (result)
                {
                throw new ResourceException(this, ResourceExceptionType.ResourceReadOnly,
                    "Попытка изменения объекта Resource, если флаг ReadOnly установлен");
                }
            }

        private void checkCustomResourceProvider(ResourceExceptionType exceptionType)
            {
            if (provider == null)
                {
                throw new ResourceException(this, exceptionType,
                    "Для произвольного значения ресурса не задан провайдер CustomResourceProvider");
                }
            }

        private static void checkValueNull(object value, string name)
            {
            if (value == null)
                {
                throw new ArgumentNullException(name);
                }
            }

        private ResourceType getResourceTypeChecked(object value, string name)
            {
            ResourceType result = GetResourceType(value);

            if (result == ResourceType.Empty)
                {
                throw new ResourceException(this, ResourceExceptionType.InvalidType,
                    "Тип значения " + name + " (" + value.GetType().FullName + ") не поддерживается ресурсом");
                }

            return result;
            }

        #endregion
        #region values

        private bool dontConvertTypes
            {
            get { return behaviour != null && behaviour.DontConvertTypesFlag; }
            }

        private bool cloneArrays
            {
            get { return behaviour != null && behaviour.CloneArraysFlag; }
            }

        /// <summary>
        /// A value of no resource type is handed to the provider, which wraps registered types in
        /// an <c>ICustomResource</c>; anything else is returned as it is.
        /// </summary>
        private object getEnframedObject(object obj)
            {
            if (provider != null && GetResourceType(obj) == ResourceType.Empty)
                {
                return provider.GetEnframedObject(obj);
                }

            return obj;
            }

        /// <summary>
        /// Clones a custom value on assignment as the behaviour's <c>CustomCloningMode</c> says:
        /// Default always, CloneIfPossible unless the wrapper manages cloning itself, NeverClone never.
        /// </summary>
        private ICustomResource getAssignedCustom(ICustomResource obj)
            {
            CustomCloningMode mode = behaviour != null ? behaviour.CustomCloningMode : CustomCloningMode.Default;

            if (mode == CustomCloningMode.NeverClone ||
                (mode == CustomCloningMode.CloneIfPossible && obj.CanManageCloning(false)))
                {
                return obj;
                }

            return (ICustomResource)obj.Clone();
            }

        /// <summary>
        /// Brings an assigned value to its stored form: framed, of this resource's type (converted
        /// first when conversion is allowed), with arrays and custom values cloned as the behaviour
        /// says.
        /// </summary>
        private object getStoredValue(object obj, string name, bool isFirstLaunch)
            {
            checkValueNull(obj, name);
            obj = getEnframedObject(obj);

            if (isFirstLaunch)
                {
                type = getResourceTypeChecked(obj, name);
                }
            else
                {
                ResourceType objType = GetResourceType(obj);

                // Only simple values are converted to the type of the current value, e.g. 5L into an
                // Int32 resource; a value that can not be converted keeps its type and fails the
                // check below.
                if (objType != type && !dontConvertTypes && !(obj is Array) && !IsArray &&
                    type != ResourceType.Custom && objType != ResourceType.Empty && objType != ResourceType.Custom)
                    {
                    try
                        {
                        obj = ResourceTools.GetConvertedObject(obj, value);
                        }
                    catch (FormatException)
                        {
                        }
                    catch (OverflowException)
                        {
                        }
                    }

                if (getResourceTypeChecked(obj, name) != type)
                    {
                    throw new ResourceException(this, ResourceExceptionType.InvalidType,
                        "Тип значения " + name + " не совпадает с типом ресурса " + type);
                    }
                }

            if (type == ResourceType.Custom)
                {
                return getAssignedCustom((ICustomResource)obj);
                }

            if (type == ResourceType.CustomArray)
                {
                ICustomResource[] array = (ICustomResource[])((ICustomResource[])obj).Clone();

                for (int i = 0; i < array.Length; i++)
                    {
                    checkValueNull(array[i], name);
                    array[i] = getAssignedCustom(array[i]);
                    }

                return array;
                }

            Array arr = obj as Array;

            if (arr != null && cloneArrays)
                {
                return arr.Clone();
                }

            return obj;
            }

        private void setValue(object value, bool isFirstLaunch)
            {
            object reserve = getStoredValue(value, "value", isFirstLaunch);
            disposeValue(this.value, reserve);
            this.value = reserve;
            }

        /// <summary>
        /// A default given as the very object of the value is stored as a copy, so that value and
        /// default never share one array or custom wrapper.
        /// </summary>
        private void setDefaultValue(object value, bool isFirstLaunch)
            {
            object reserve = getStoredValue(value, "defValue", false);

            if (object.ReferenceEquals(reserve, this.value))
                {
                reserve = cloneValue(reserve, true);
                }

            if (!isFirstLaunch)
                {
                disposeValue(defaultValue, reserve);
                }

            defaultValue = reserve;
            }

        /// <summary>
        /// The value as callers see it: custom wrappers give their inner value, arrays are handed
        /// out as stored unless the behaviour asks to clone them.
        /// </summary>
        private object getPlainValue(object obj)
            {
            ICustomResource custom = obj as ICustomResource;

            if (custom != null)
                {
                return custom.Get();
                }

            ICustomResource[] customs = obj as ICustomResource[];

            if (customs != null)
                {
                object[] result = new object[customs.Length];

                for (int i = 0; i < customs.Length; i++)
                    {
                    result[i] = customs[i].Get();
                    }

                return result;
                }

            Array arr = obj as Array;

            if (arr != null && cloneArrays)
                {
                return arr.Clone();
                }

            return obj;
            }

        /// <summary>
        /// Arrays and custom wrappers are copied; with deep set the objects inside custom wrappers
        /// are cloned as well.
        /// </summary>
        private static object cloneValue(object obj, bool deep)
            {
            ICustomResource custom = obj as ICustomResource;

            if (custom != null)
                {
                ICustomResource result = (ICustomResource)custom.Clone();
                object inner = result.Get();

                if (deep && inner != null)
                    {
                    ((IManagedCloneableValue)result).Set(ResourceTools.GetClonedObject(inner), false);
                    }

                return result;
                }

            ICustomResource[] customs = obj as ICustomResource[];

            if (customs != null)
                {
                ICustomResource[] result = new ICustomResource[customs.Length];

                for (int i = 0; i < customs.Length; i++)
                    {
                    result[i] = (ICustomResource)cloneValue(customs[i], deep);
                    }

                return result;
                }

            Array arr = obj as Array;

            if (arr != null)
                {
                return arr.Clone();
                }

            return obj;
            }

        private static void disposeValue(object obj, object keep)
            {
            if (obj == null || object.ReferenceEquals(obj, keep))
                {
                return;
                }

            IDisposable disposable = obj as IDisposable;

            if (disposable != null)
                {
                disposable.Dispose();
                return;
                }

            ICustomResource[] customs = obj as ICustomResource[];

            if (customs != null)
                {
                foreach (ICustomResource custom in customs)
                    {
                    custom.Dispose();
                    }
                }
            }

        private static bool valueEquals(object obj1, object obj2)
            {
            if (obj1 == null || obj2 == null)
                {
                return obj1 == obj2;
                }

            Array arr1 = obj1 as Array;
            Array arr2 = obj2 as Array;

            if (arr1 != null && arr2 != null)
                {
                return arrayEquals(arr1, arr2);
                }

            return obj1.Equals(obj2);
            }

        /// <summary>
        /// Compares arrays element by element, as reference equality alone would treat equal
        /// contents as different.
        /// </summary>
        private static bool arrayEquals(Array arr1, Array arr2)
            {
            if (arr1.Length != arr2.Length)
                {
                return false;
                }

            for (int i = 0; i < arr1.Length; i++)
                {
                if (!valueEquals(arr1.GetValue(i), arr2.GetValue(i)))
                    {
                    return false;
                    }
                }

            return true;
            }

        /// <summary>
        /// With emptyOnly only unknown custom values whose data was not loaded count.
        /// </summary>
        private static bool hasUnknownInfo(object obj, bool emptyOnly)
            {
            UnknownCustomResource unknown = obj as UnknownCustomResource;

            if (unknown != null)
                {
                return !emptyOnly || unknown.IsEmpty;
                }

            ICustomResource[] customs = obj as ICustomResource[];

            if (customs != null)
                {
                foreach (ICustomResource custom in customs)
                    {
                    if (hasUnknownInfo(custom, emptyOnly))
                        {
                        return true;
                        }
                    }
                }

            return false;
            }

        #endregion
        #region save & load

        private static void saveItem(BinaryWriter writer, object item)
            {
            switch (System.Type.GetTypeCode(item.GetType()))
                {
                case TypeCode.Int16: writer.Write((short)item); break;
                case TypeCode.Int32: writer.Write((int)item); break;
                case TypeCode.Int64: writer.Write((long)item); break;
                case TypeCode.UInt16: writer.Write((ushort)item); break;
                case TypeCode.UInt32: writer.Write((uint)item); break;
                case TypeCode.UInt64: writer.Write((ulong)item); break;
                case TypeCode.String: writer.Write((string)item); break;
                case TypeCode.Boolean: writer.Write((bool)item); break;
                case TypeCode.Byte: writer.Write((byte)item); break;
                case TypeCode.SByte: writer.Write((sbyte)item); break;
                case TypeCode.Char: writer.Write((char)item); break;
                case TypeCode.Decimal: writer.Write((decimal)item); break;
                case TypeCode.Single: writer.Write((float)item); break;
                case TypeCode.Double: writer.Write((double)item); break;
                case TypeCode.DateTime: writer.Write(((DateTime)item).ToBinary()); break;
                }
            }

        private static object loadItem(BinaryReader reader, Type itemType)
            {
            switch (System.Type.GetTypeCode(itemType))
                {
                case TypeCode.Int16: return reader.ReadInt16();
                case TypeCode.Int32: return reader.ReadInt32();
                case TypeCode.Int64: return reader.ReadInt64();
                case TypeCode.UInt16: return reader.ReadUInt16();
                case TypeCode.UInt32: return reader.ReadUInt32();
                case TypeCode.UInt64: return reader.ReadUInt64();
                case TypeCode.String: return reader.ReadString();
                case TypeCode.Boolean: return reader.ReadBoolean();
                case TypeCode.Byte: return reader.ReadByte();
                case TypeCode.SByte: return reader.ReadSByte();
                case TypeCode.Char: return reader.ReadChar();
                case TypeCode.Decimal: return reader.ReadDecimal();
                case TypeCode.Single: return reader.ReadSingle();
                case TypeCode.Double: return reader.ReadDouble();
                default: return DateTime.FromBinary(reader.ReadInt64());
                }
            }

        /// <summary>
        /// A custom value is stored as its type key (a Boolean telling whether a string id or a
        /// GUID follows, then the id or the 16 GUID bytes), a UInt32 byte length and the data its
        /// wrapper writes. The id is written unless the provider's DontUseTypeIdentifiersFlag is
        /// set or the type has none. An unknown value writes back the key and the bytes it was
        /// loaded with.
        /// </summary>
        private void saveCustomResource(BinaryWriter writer, ICustomResource resource)
            {
            UnknownCustomResource unknown = resource as UnknownCustomResource;
            Guid? guid;
            string id = null;

            if (unknown != null)
                {
                guid = unknown.GUID;
                id = unknown.ID;
                }
            else
                {
                checkCustomResourceProvider(ResourceExceptionType.SaveError);
                object inner = resource.Get();
                // A serializable value is keyed by its own registered type, so loading it needs
                // that type registered (and not inhibited) too.
                guid = CustomResourceProvider.GetTypeGuid(resource is SerializableResource && inner != null ? inner.GetType() : resource.GetType());

                if (!provider.DontUseTypeIdentifiersFlag && provider.IsRegistered(guid.Value))
                    {
                    id = provider.GetTypeIdentifier(guid.Value);
                    }
                }

            writer.Write(id != null);

            if (id != null)
                {
                writer.Write(id);
                }
            else
                {
                ResourceTools.WriteGuid(writer.BaseStream, guid.Value);
                }

            long pos1 = writer.BaseStream.Position;
            uint size = 0;
            writer.Write(size);     // резервируем место под длину данных
            long pos2 = writer.BaseStream.Position;
            resource.Save(writer);
            long pos3 = writer.BaseStream.Position;
            size = (uint)(pos3 - pos2);
            writer.BaseStream.Position = pos1;
            writer.Write(size);
            writer.BaseStream.Position = pos3;
            }

        /// <summary>
        /// Reads what saveCustomResource writes. The data is handed to the wrapper in a stream of
        /// its own, so a wrapper can not read past its bytes. A type that is not registered, or whose
        /// loading is not allowed, gives an <c>UnknownCustomResource</c> holding the bytes (none when
        /// the provider's <c>DontLoadUnknownResourcesFlag</c> is set).
        /// </summary>
        private ICustomResource loadCustomResource(BinaryReader reader)
            {
            checkCustomResourceProvider(ResourceExceptionType.LoadError);
            bool hasId = reader.ReadBoolean();
            string id = null;
            Guid guid = Guid.Empty;

            if (hasId)
                {
                id = reader.ReadString();
                }
            else
                {
                guid = ResourceTools.ReadGuid(reader.BaseStream);
                }

            uint size = reader.ReadUInt32();
            bool canLoad = hasId ? provider.CanLoadType(id) : provider.CanLoadType(guid);
            CustomResourceConstructor constructor = null;

            if (canLoad)
                {
                if (hasId ? provider.IsSerializable(id) : provider.IsSerializable(guid))
                    {
                    constructor = SerializableResource.Construct;
                    }
                else
                    {
                    constructor = hasId ? provider.Construct(id) : provider.Construct(guid);
                    }
                }

            if (constructor == null && provider.DontLoadUnknownResourcesFlag)
                {
                reader.BaseStream.Position += size;
                return hasId ? new UnknownCustomResource(id, size) : new UnknownCustomResource(guid, size);
                }

            byte[] data = ResourceTools.ReadBytes(reader.BaseStream, (long)size);

            if (data.LongLength != size)
                {
                throw new EndOfStreamException();
                }

            if (constructor == null)
                {
                UnknownCustomResource unknown = hasId ? new UnknownCustomResource(id, size, data) : new UnknownCustomResource(guid, size, data);
                provider.OnUnknownCustomResourceFound(new UnknownCustomResourceEventArgs(unknown));
                return unknown;
                }

            ICustomResource result = constructor();

            using (MemoryStream stream = new MemoryStream(data))
                {
                result.Load(new BinaryReader(stream));
                }

            return result;
            }

        private void saveValue(BinaryWriter writer, object obj)
            {
            ICustomResource[] customs = obj as ICustomResource[];
            Array arr = obj as Array;

            if (type == ResourceType.Custom)
                {
                saveCustomResource(writer, (ICustomResource)obj);
                }
            else if (customs != null)
                {
                writer.Write(customs.Length);

                foreach (ICustomResource custom in customs)
                    {
                    saveCustomResource(writer, custom);
                    }
                }
            else if (arr != null)
                {
                writer.Write(arr.Length);

                foreach (object item in arr)
                    {
                    saveItem(writer, item);
                    }
                }
            else
                {
                saveItem(writer, obj);
                }
            }

        private object loadValue(BinaryReader reader)
            {
            if (type == ResourceType.Custom)
                {
                return loadCustomResource(reader);
                }

            if (type == ResourceType.CustomArray)
                {
                ICustomResource[] customs = new ICustomResource[reader.ReadInt32()];

                for (int i = 0; i < customs.Length; i++)
                    {
                    customs[i] = loadCustomResource(reader);
                    }

                return customs;
                }

            if (type < ResourceType.CustomArray)
                {
                return loadItem(reader, simpleTypes[(int)type - 2]);
                }

            Type itemType = simpleTypes[(int)type - 18];
            Array arr = Array.CreateInstance(itemType, reader.ReadInt32());

            for (int i = 0; i < arr.Length; i++)
                {
                arr.SetValue(loadItem(reader, itemType), i);
                }

            return arr;
            }

        /// <summary>
        /// Writes one block: the marker, a UInt32 block length (patched at the end), the name (an
        /// empty string for none), one byte of packed flags (hidden, read-only, don't-save-default,
        /// default saved), one byte of <c>ResourceType</c>, the value, then the default value when
        /// it is saved. The writer's stream must allow setting Position.
        /// </summary>
        private void save(BinaryWriter writer, bool dontSaveDefault)
            {
            length = 0;

            try
                {
                bool defaultSaved = !(dontSaveDefault || dontSaveDefaultValueFlag);
                long startPos = writer.BaseStream.Position;
                ResourceTools.WriteChars(writer, resId);
                long lenPos = writer.BaseStream.Position;
                writer.Write(length);           // резервируем место под длину блока
                writer.Write(name == null ? "" : name.Name);
                byte[] mem = ResourceTools.PackFlags(new bool[] { hiddenFlag, readOnlyFlag, dontSaveDefaultValueFlag, defaultSaved });
                writer.Write(mem[0]);
                writer.Write((byte)type);
                saveValue(writer, value);

                if (defaultSaved)
                    {
                    saveValue(writer, defaultValue);
                    }

                long endPos = writer.BaseStream.Position;
                length = (uint)(endPos - startPos);
                writer.BaseStream.Position = lenPos;
                writer.Write(length);
                writer.BaseStream.Position = endPos;
                }
            catch (IOException e)
                {
                throw new ResourceException(this, ResourceExceptionType.SaveError, "Ошибка при сохранении ресурса", e);
                }
            }

        /// <summary>
        /// Reads the block save writes, the name included. A default that was not saved becomes a
        /// copy of the value. Flags are set directly, past the read-only gate.
        /// </summary>
        private void load(BinaryReader reader)
            {
            length = 0;
            ignoreReadOnlyCommandFlag = false;

            try
                {
                long startPos = reader.BaseStream.Position;
                string s = ResourceTools.ReadChars(reader, resId.Length);

                if (!s.Equals(resId))
                    {
                    throw new ResourceException(this, ResourceExceptionType.LoadError, "Ошибка идентификатора раздела при загрузке ресурса (Resource)");
                    }

                uint blockLength = reader.ReadUInt32();
                string reserve = reader.ReadString();
                Identifier loadedName = reserve.Length == 0 ? null : new Identifier(reserve);
                bool[] flags = ResourceTools.UnpackFlags(reader.ReadByte(), 4);
                ResourceType loadedType = (ResourceType)reader.ReadByte();

                if (loadedType == ResourceType.Empty || !Enum.IsDefined(typeof(ResourceType), loadedType))
                    {
                    throw new ResourceException(this, ResourceExceptionType.LoadError, "Неизвестный тип значения при загрузке ресурса");
                    }

                disposeValue(value, null);
                disposeValue(defaultValue, null);
                value = null;
                defaultValue = null;
                type = loadedType;
                name = loadedName;
                hiddenFlag = flags[0];
                readOnlyFlag = flags[1];
                dontSaveDefaultValueFlag = flags[2];
                value = loadValue(reader);
                defaultValue = flags[3] ? loadValue(reader) : cloneValue(value, true);

                length = (uint)(reader.BaseStream.Position - startPos);

                if (length != blockLength)
                    {
                    throw new ResourceException(this, ResourceExceptionType.LoadError, "Несовпадение подсчитанного и декларированного размеров при загрузке ресурса");
                    }
                }
            catch (IOException e)
                {
                throw new ResourceException(this, ResourceExceptionType.LoadError, "Ошибка ввода/вывода при загрузке ресурса", e);
                }
            catch (IdentifierException e)
                {
                throw new ResourceException(this, ResourceExceptionType.LoadError, "Ошибка имени при загрузке ресурса", e);
                }
            }

        #endregion

        #region init

        /// <summary>
        /// Загружает ресурс (и его имя) из потока.
        /// </summary>
        public Resource(BinaryReader reader, CustomResourceProvider provider, ResourceBehaviourProvider behaviour)
            {
            if (reader == null)
                {
                throw new ArgumentNullException("Resource.reader");
                }

            this.provider = provider;
            this.behaviour = behaviour;
            load(reader);
            }

        /// <summary>
        /// Создаёт ресурс со значением и значением по умолчанию того же типа.
        /// </summary>
        /// <param name="value">Значение; значение незарегистрированного в ресурсе типа оборачивается провайдером.</param>
        /// <param name="defValue">Значение по умолчанию.</param>
        /// <param name="name">Имя ресурса или <c>null</c>.</param>
        /// <param name="provider">Провайдер произвольных значений.</param>
        /// <param name="behaviour">Провайдер поведения.</param>
        public Resource(object value, object defValue, string name, CustomResourceProvider provider, ResourceBehaviourProvider behaviour)
            {
            this.provider = provider;
            this.behaviour = behaviour;
            Name = name;
            setValue(value, true);
            setDefaultValue(object.ReferenceEquals(defValue, value) ? this.value : defValue, true);
            }

        #endregion

        #region properties

        public ResourceType Type
            {
            get
                {
                CheckDisposed();
                return type;
                }
            }

        public string Name
            {
            get
                {
                CheckDisposed();
                return name == null ? null : name.Name;
                }

            set
                {
                CheckDisposed();
                name = value == null ? null : new Identifier(value);
                }
            }

        public Identifier Id
            {
            get
                {
                CheckDisposed();
                return name;
                }
            }

        public bool IsArray
            {
            get { return type >= ResourceType.CustomArray; }
            }

        /// <summary>
        /// Значение ресурса. Запись проверяет флаг <c>ReadOnlyFlag</c> и расходует
        /// <c>IgnoreReadOnlyCommandFlag</c>.
        /// </summary>
        public object Value
            {
            get
                {
                CheckDisposed();
                return getPlainValue(value);
                }

            set
                {
                CheckDisposed();
                checkResourceReadOnly();
                setValue(value, false);
                }
            }

        public object DefaultValue
            {
            get
                {
                CheckDisposed();
                return getPlainValue(defaultValue);
                }

            set
                {
                CheckDisposed();
                checkResourceReadOnly();
                setDefaultValue(value, false);
                }
            }

        public bool DontSaveDefaultValueFlag
            {
            get
                {
                CheckDisposed();
                return dontSaveDefaultValueFlag;
                }

            set
                {
                CheckDisposed();
                dontSaveDefaultValueFlag = value;
                }
            }

        public bool HiddenFlag
            {
            get
                {
                CheckDisposed();
                return hiddenFlag;
                }

            set
                {
                CheckDisposed();
                hiddenFlag = value;
                }
            }

        public bool ReadOnlyFlag
            {
            get
                {
                CheckDisposed();
                return readOnlyFlag;
                }

            set
                {
                CheckDisposed();
                readOnlyFlag = value;
                }
            }

        /// <summary>
        /// Lets the next write or Reset go ahead while <c>ReadOnlyFlag</c> is set; that operation
        /// clears it.
        /// </summary>
        public bool IgnoreReadOnlyCommandFlag
            {
            get
                {
                CheckDisposed();
                return ignoreReadOnlyCommandFlag;
                }

            set
                {
                CheckDisposed();
                ignoreReadOnlyCommandFlag = value;
                }
            }

        public CustomResourceProvider CustomProvider
            {
            get
                {
                CheckDisposed();
                return provider;
                }

            set
                {
                CheckDisposed();
                provider = value;
                }
            }

        public ResourceBehaviourProvider BehaviourProvider
            {
            get
                {
                CheckDisposed();
                return behaviour;
                }

            set
                {
                CheckDisposed();
                behaviour = value;
                }
            }

        #endregion

        #region interface

        /// <summary>
        /// Returns the <c>ResourceType</c> a value is stored as, or Empty for a value the resource
        /// can not hold without a wrapper.
        /// </summary>
        public static ResourceType GetResourceType(object value)
            {
            if (value == null)
                {
                return ResourceType.Empty;
                }

            if (value is ICustomResource)
                {
                return ResourceType.Custom;
                }

            if (value is ICustomResource[])
                {
                return ResourceType.CustomArray;
                }

            Type t = value.GetType();
            bool isArray = t.IsArray && t.GetArrayRank() == 1;
            int index = Array.IndexOf(simpleTypes, isArray ? t.GetElementType() : t);

            if (index < 0)
                {
                return ResourceType.Empty;
                }

            return (ResourceType)(index + (isArray ? 18 : 2));
            }

        /// <summary>
        /// With emptyOnly only unknown custom values without loaded data count.
        /// </summary>
        public bool HasUnknownCustomInfo(bool emptyOnly)
            {
            CheckDisposed();
            return hasUnknownInfo(value, emptyOnly) || hasUnknownInfo(defaultValue, emptyOnly);
            }

        /// <summary>
        /// Сохраняет ресурс; при <c>dontSaveDefault</c> значение по умолчанию не сохраняется.
        /// </summary>
        public void Save(BinaryWriter writer, bool dontSaveDefault)
            {
            CheckDisposed();

            if (writer == null)
                {
                throw new ArgumentNullException("writer");
                }

            save(writer, dontSaveDefault);
            }

        public void Save(BinaryWriter writer)
            {
            Save(writer, false);
            }

        public void Load(BinaryReader reader)
            {
            CheckDisposed();

            if (reader == null)
                {
                throw new ArgumentNullException("reader");
                }

            load(reader);
            }

        /// <summary>
        /// Returns the value to a copy of the default value, unless the behaviour's
        /// <c>DontUseDefaultValueFlag</c> is set. Passes the read-only gate like a write.
        /// </summary>
        public void Reset()
            {
            CheckDisposed();
            checkResourceReadOnly();

            if (behaviour != null && behaviour.DontUseDefaultValueFlag)
                {
                return;
                }

            object reserve = cloneValue(defaultValue, true);
            disposeValue(value, reserve);
            value = reserve;
            }

        public object Get()
            {
            return Value;
            }

        public void Set(object value)
            {
            Value = value;
            }

        /// <summary>
        /// With valueOnly the name and flags are not compared; type, value and default always are.
        /// </summary>
        internal bool GetEquals(object obj, bool valueOnly)
            {
            CheckDisposed();
            Resource resource = obj as Resource;

            if (resource == null)
                {
                return false;
                }

            resource.CheckDisposed();

            if (!valueOnly &&
                (!object.Equals(name, resource.name) ||
                hiddenFlag != resource.hiddenFlag ||
                readOnlyFlag != resource.readOnlyFlag ||
                dontSaveDefaultValueFlag != resource.dontSaveDefaultValueFlag))
                {
                return false;
                }

            return type == resource.type &&
                valueEquals(value, resource.value) &&
                valueEquals(defaultValue, resource.defaultValue);
            }

        public bool ValueEquals(IValueComparable obj)
            {
            return GetEquals(obj, true);
            }

        /// <summary>
        /// A copy with its own arrays and custom wrappers, the same providers and flags; the
        /// one-shot ignore flag is not copied.
        /// </summary>
        public object Clone()
            {
            CheckDisposed();
            return copy(false);
            }

        /// <summary>
        /// Like Clone, and the objects inside custom wrappers are cloned too.
        /// </summary>
        public object DeepClone()
            {
            CheckDisposed();
            return copy(true);
            }

        private Resource copy(bool deep)
            {
            Resource result = (Resource)MemberwiseClone();
            result.value = cloneValue(value, deep);
            result.defaultValue = cloneValue(defaultValue, deep);
            result.ignoreReadOnlyCommandFlag = false;
            return result;
            }

        public void Dispose()
            {
            if (isDisposed)
                {
                return;
                }

            isDisposed = true;
            disposeValue(value, null);
            disposeValue(defaultValue, null);
            value = null;
            defaultValue = null;
            provider = null;
            behaviour = null;
            }

        #endregion
    }
}
