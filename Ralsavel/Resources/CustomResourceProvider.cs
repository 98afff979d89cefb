using Ralsavel.Resources.Custom;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Threading;

namespace Ralsavel.Resources
{
	public sealed class CustomResourceProvider : MarshalByRefObject, ICloneable, IManagedEvents
	{
		// Custom resources
		private class CustomResourceData
		{
			public Guid type;
			public Guid? innerType; // not-null means that type is an external type
			public CustomResourceConstructor constructor;
			public string id; // protected types have id equals to full type name, serializable types has id
			public bool isProtected;
			public bool isSerializable;

			public CustomResourceData(Guid type, string id)
			{
				this.type = type;

				this.id = id;
				isSerializable = true;
			}

			public CustomResourceData(Guid type, string id, CustomResourceConstructor constructor)
			{
				this.type = type;
				innerType = null;

				this.id = id;
				this.constructor = constructor;
			}

			public CustomResourceData(Guid type, Guid innerType, string id, CustomResourceConstructor constructor)
			{
				this.type = type;
				this.innerType = innerType;

				this.id = id;
				this.constructor = constructor;
			}

			public CustomResourceData(byte[] guid, string id, CustomResourceConstructor constructor)
				: this(new Guid(guid), id, constructor)
			{ }

			public CustomResourceData(byte[] guid, byte[] innerType, string id, CustomResourceConstructor constructor)
				: this(new Guid(guid), new Guid(innerType), id, constructor)
			{ }
		}

		private List<CustomResourceData> data = new List<CustomResourceData>();
		private List<Guid> inhibitedGuids = new List<Guid>();
		private bool throwUnknownCustomResourceExceptionFlag;
		private bool dontLoadCustomResourcesFlag;
		private bool dontLoadUnknownResourcesFlag;
		private bool dontUseTypeIdentifiersFlag;

		/// <summary>
		/// The key of a type: its GUID, or, where the runtime gives none (Mono leaves Type.GUID
		/// empty for types without [Guid]), a GUID made from the type's full name, so the key is
		/// distinct per type and the same from run to run.
		/// </summary>
		internal static Guid GetTypeGuid(Type type)
		{
			if (type.GUID != Guid.Empty) return type.GUID;
			using (var md5 = System.Security.Cryptography.MD5.Create())
				return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(type.FullName)));
		}

		private bool isGuidInhibited(Guid guid)
		{
			return inhibitedGuids.Contains(guid);
		}

		/// <summary>
		/// Matches a GUID against both the inner (wrapped object) type and the wrapper type of each
		/// entry, returning the first match in list order, or -1.
		/// </summary>
		private int getItemIndex(Guid type)
		{
			for (int i = 0; i < data.Count; i++)
			{
				CustomResourceData item = data[i];
				bool isInnerType = false;
				if (item.innerType.HasValue)
					isInnerType = item.innerType.Value.Equals(type);

				if (isInnerType || item.type.Equals(type))
					return i;

			}
			return -1;
		}

		/// <summary>
		/// Matches by exact, case-sensitive id; entries with a null id are skipped, so a null id
		/// can never be found here.
		/// </summary>
		private int getItemIndex(string id)
		{
			if (id == null) throwIdException();
			if (id.Length == 0) throwIdException();

			for (int i = 0; i < data.Count; i++)
			{
				CustomResourceData item = data[i];
				if (item.id != null)
					if (item.id.Equals(id))
						return i;
			}
			return -1;
		}

		/// <summary>
		/// Runs the constructor to get a sample wrapper; the runtime type of the wrapper and of its
		/// wrapped object give the GUIDs used as keys. Any failure from the constructor or from
		/// Get() is replaced by a CustomResourceException, so the inner exception is not kept.
		/// </summary>
		private Type getType(CustomResourceConstructor constructor, out Guid? innerType)
		{
			innerType = null;
			ICustomResource res;
			try
			{
				res = constructor();

				object obj = res.Get();
				if (obj != null)
					innerType = GetTypeGuid(obj.GetType());
			}
			catch
			{
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Ошибка при попытке создания объекта ICustomResource");
			}
			return res.GetType();
		}

		private void throwInnerException()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Тип объекта, вложенного в оболочку ICustomResource, уже зарегистрирован");
		}

		private void throwExternalException()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Тип объекта-оболочки ICustomResource уже зарегистрирован");
		}

		private void throwIdException()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Тип объекта с заданной строкой-идентификатором уже зарегистрирован");
		}

		private void throwRecursionDetected()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка регистрирования рекурсивной зависимости объект-оболочка для типа ICustomResource");
		}

		private void throwInhibitUnregistered()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка запрещения загрузки для незарегистрированного типа ресурса");
		}

		private void throwAllowUnregistered()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка разрешения загрузки для незарегистрированного типа ресурса");
		}

		private void throwInvalidId()
		{
			throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Неправильное задание строки-идентификатора при обращении к типам ресурсов");
		}

		/// <summary>
		/// Builds a new entry by calling the constructor once to learn the wrapper type and the
		/// inner object type, and checks that the inner type, the id and the wrapper type each
		/// clash with no entry other than the one at ignoredIndex. Throws on any clash and leaves
		/// the list unchanged.
		/// </summary>
		private CustomResourceData getCustomResourceData(CustomResourceConstructor constructor, string id, int ignoredIndex)
		{
			Guid? innerType;
			Type type = getType(constructor, out innerType);
			if (type == null)
			{
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "При регистрации пользовательского типа конструктор CustomResourceConstructor был задан неверно");
			}

			Guid typeGuid = GetTypeGuid(type);
			CustomResourceData item;

			// Only a wrapper whose Get() returned a non-null object has an inner type; otherwise
			// the entry is keyed by the wrapper type alone and the id stays as given, which may be
			// null.
			if (innerType == null)
			{
				// ICustomResource type does not define innerType (null)
				item = new CustomResourceData(typeGuid, id, constructor);
			}
			else
			{
				// A wrapper that wraps an instance of its own type would make the wrapper and
				// inner keys equal, so lookups by either GUID could not tell the two roles apart.
				if (typeGuid.Equals(innerType.Value))
					throwRecursionDetected();

				// Entries with an inner type always get an id; when none is given, the wrapper's
				// full type name is used.
				if (id == null) id = type.FullName;
				item = new CustomResourceData(typeGuid, innerType.Value, id, constructor);
				// getItemIndex matches both wrapper and inner GUIDs, so this rejects an inner type
				// that is already registered as the wrapper or as the inner type of another entry.
				int ignoredInnerTypeIndex = getItemIndex(item.innerType.Value);
				if (ignoredInnerTypeIndex != -1)
					if (ignoredInnerTypeIndex != ignoredIndex) // Item found is not target one (ignored from checking), so inner type already exists
						throwInnerException();
			}

			if (id != null)
			{
				// The id must be unique across all entries except the one being replaced.
				int ignoredIdIndex = getItemIndex(id);
				if (ignoredIdIndex != -1)
					if (ignoredIdIndex != ignoredIndex) // Item found is not target one (ignored from checking), so id already exists
						throwIdException();
			}
			// According to id, item not registered or ignored index is same, so id is unique

			int ignoredExternalTypeIndex = getItemIndex(item.type);
			if (ignoredExternalTypeIndex != -1)
				if (ignoredExternalTypeIndex != ignoredIndex) // Item found is not target one (ignored from checking), so external type already exists
					throwExternalException();

			// According to external type, item not registered or ignored index is same, so external type id unique

			return item;
		}

		private CustomResourceData getCustomResourceData(CustomResourceConstructor constructor, string id)
		{
			return getCustomResourceData(constructor, id, -1);
		}

		/// <summary>
		/// An explicit innerType given by the caller overrides the one found from the sample
		/// object, after the clash checks have run against the found one.
		/// </summary>
		private void register(CustomResourceConstructor constructor, Guid? innerType, string id, bool isProtected)
		{
			CustomResourceData item = getCustomResourceData(constructor, id);
			item.isProtected = isProtected;

			if (innerType != null)
				item.innerType = innerType;
			// Entries are appended, so lookups prefer entries registered earlier when several
			// could match.
			data.Add(item);
		}

		private string getTypeIdString(Type type)
		{
			return type.FullName;
		}

		/// <summary>
		/// Type.GetTypeFromCLSID with throwOnError true throws when the GUID cannot be resolved to
		/// a type.
		/// </summary>
		private string getTypeIdString(Guid guid)
		{
			return getTypeIdString(Type.GetTypeFromCLSID(guid, true));
		}

		/// <summary>
		/// Serializable entries have no constructor and no inner type; the GUID is checked against
		/// both key kinds of existing entries before adding.
		/// </summary>
		private void register(Guid type, string id)
		{
			// type registered as internal or as external check
			int index = getItemIndex(type);
			if (index != -1) throwInnerException();

			index = getItemIndex(id);
			if (index != -1) throwIdException();

			// Serializable value, so will not create object here
			data.Add(new CustomResourceData(type, id));
		}

		/// <summary>
		/// index is the result of a lookup, so -1 means not registered. Protected entries are the
		/// two service types added by the parameterless constructor and can never be removed.
		/// </summary>
		private void remove(int index)
		{
			if (index == -1)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка удаления незарегистрированного объекта");

			if (data[index].isProtected)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка удаления защищенного системного типа");

			data.RemoveAt(index);
		}

		/// <summary>
		/// The existing id is kept and the new constructor goes through the same clash checks as a
		/// registration, ignoring this slot. Protected and serializable entries cannot be changed.
		/// </summary>
		private void change(int index, CustomResourceConstructor constructor)
		{
			if (index == -1)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка изменения незарегистрированного конструктора");

			CustomResourceData old = data[index];
			string id = old.id;

			if (old.isProtected)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка изменения защищенного системного типа");
			if (old.isSerializable)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "Попытка изменения типа, используемого для сериализации");

			// Replacing the slot in place keeps list order, and therefore lookup priority, the
			// same.
			data[index] = getCustomResourceData(constructor, id, index);
		}

		/// <summary>
		/// Adds every entry from the shared static RegisterItems list whose inner type is not yet
		/// known, using the inner type's full name as id. Returns true if at least one entry was
		/// added. The list is locked because it is static and shared by all providers.
		/// </summary>
		private bool registerStandartTypes()
		{
			bool wasRegistered = false;

			lock (RegisterItems)
			{
				foreach (CustomResourceRegisterItem item in RegisterItems)
				{
					Guid innerType = GetTypeGuid(item.InnerType);
					// Items whose inner type is already registered are skipped, so calling this
					// again only adds newly added items and does not throw on duplicates.
					if (getItemIndex(innerType) < 0)
					{
						register(item.ConstructFunc, innerType, getTypeIdString(item.InnerType), false);
						wasRegistered = true;
					}
				}
			}

			return wasRegistered;
		}

		// Events invocation (flags)

		private void OnThrowUnknownCustomResourceExceptionFlagChanged(EventArgs e)
		{
			if (throwUnknownCustomResourceExceptionFlagChangedHandler != null)
				throwUnknownCustomResourceExceptionFlagChangedHandler(this, e);
		}

		private void OnDontLoadCustomResourcesFlagChanged(EventArgs e)
		{
			if (dontLoadCustomResourcesFlagChangedHandler != null)
				dontLoadCustomResourcesFlagChangedHandler(this, e);
		}

		private void OnDontLoadUnknownResourcesFlagChanged(EventArgs e)
		{
			if (dontLoadUnknownResourcesFlagChangedHandler != null)
				dontLoadUnknownResourcesFlagChangedHandler(this, e);
		}

		private void OnDontUseTypeIdentifiersFlagChanged(EventArgs e)
		{
			if (dontUseTypeIdentifiersFlagChangedHandler != null)
				dontUseTypeIdentifiersFlagChangedHandler(this, e);
		}

		// Properties

		#region public int TypeCount

		public int TypeCount
		{
			get { return data.Count; }
		}

		#endregion

		#region public bool ThrowUnknownCustomResourceExceptionFlag

		public bool ThrowUnknownCustomResourceExceptionFlag
		{
			get { return throwUnknownCustomResourceExceptionFlag; }
			set
			{
				if (throwUnknownCustomResourceExceptionFlag != value)
				{
					throwUnknownCustomResourceExceptionFlag = value;
					OnThrowUnknownCustomResourceExceptionFlagChanged(new EventArgs());
				}
			}
		}

		#endregion

		#region public bool DontLoadCustomResourcesFlag

		public bool DontLoadCustomResourcesFlag
		{
			get { return dontLoadCustomResourcesFlag; }
			set
			{
				if (dontLoadCustomResourcesFlag != value)
				{
					dontLoadCustomResourcesFlag = value;
					OnDontLoadCustomResourcesFlagChanged(new EventArgs());
				}
			}
		}

		#endregion

		#region public bool DontLoadUnknownResourcesFlag

		public bool DontLoadUnknownResourcesFlag
		{
			get { return dontLoadUnknownResourcesFlag; }
			set
			{
				if (dontLoadUnknownResourcesFlag != value)
				{
					dontLoadUnknownResourcesFlag = value;
					OnDontLoadUnknownResourcesFlagChanged(new EventArgs());
				}
			}
		}

		#endregion

		#region public bool DontUseTypeIdentifiersFlag

		public bool DontUseTypeIdentifiersFlag
		{
			get { return dontUseTypeIdentifiersFlag; }
			set
			{
				if (dontUseTypeIdentifiersFlag != value)
				{
					dontUseTypeIdentifiersFlag = value;
					OnDontUseTypeIdentifiersFlagChanged(new EventArgs());
				}
			}
		}

		#endregion

		// Constructor

		public CustomResourceProvider()
		{
			// register service-resources
			register(Custom.UnknownCustomResource.Construct, GetTypeGuid(typeof(UnknownCustomResource.UnknownCustomResourceInfo)), "UNKNOWN", true);
			register(Custom.SerializableResource.Construct, null, "SERIALIZABLE", true);

			// register standart types
			registerStandartTypes();
		}

		/// <summary>
		/// Copies the entry list and the inhibited list into new lists, so adding or removing
		/// entries on either provider does not affect the other; the entry objects themselves are
		/// shared. Handlers are not copied here; Clone does that through SetupEvents.
		/// </summary>
		public CustomResourceProvider(CustomResourceProvider provider)
		{
			if (provider == null) throw new ArgumentNullException("CustomResourceProvider.provider");
			data = new List<CustomResourceData>(provider.data);
			inhibitedGuids = new List<Guid>(provider.inhibitedGuids);
			throwUnknownCustomResourceExceptionFlag = provider.throwUnknownCustomResourceExceptionFlag;
			dontLoadCustomResourcesFlag = provider.dontLoadCustomResourcesFlag;
			dontLoadUnknownResourcesFlag = provider.dontLoadUnknownResourcesFlag;
			dontUseTypeIdentifiersFlag = provider.dontUseTypeIdentifiersFlag;
		}

		// Events

		#region public event UnknownCustomResourceEventHandler UnknownCustomResourceFound

		private UnknownCustomResourceEventHandler unknownCustomResourceFoundHandler;

		/// <summary>
		/// Lock-free add and remove: the combined delegate is stored only if the field still holds
		/// the value it was built from, otherwise the loop retries with the newer value, so
		/// concurrent subscribers are not lost.
		/// </summary>
		public event UnknownCustomResourceEventHandler UnknownCustomResourceFound
		{
			add
			{
				UnknownCustomResourceEventHandler eventHandler;
				UnknownCustomResourceEventHandler source = unknownCustomResourceFoundHandler;
				do
				{
					eventHandler = source;
					UnknownCustomResourceEventHandler obtained = (UnknownCustomResourceEventHandler)Delegate.Combine(eventHandler, value);
					source = Interlocked.CompareExchange(ref unknownCustomResourceFoundHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
			remove
			{
				UnknownCustomResourceEventHandler eventHandler;
				UnknownCustomResourceEventHandler source = unknownCustomResourceFoundHandler;
				do
				{
					eventHandler = source;
					UnknownCustomResourceEventHandler obtained = (UnknownCustomResourceEventHandler)Delegate.Remove(eventHandler, value);
					source = Interlocked.CompareExchange(ref unknownCustomResourceFoundHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
		}

		#endregion

		#region public event EventHandler ThrowUnknownCustomResourceExceptionFlagChanged

		private EventHandler throwUnknownCustomResourceExceptionFlagChangedHandler;

		public event EventHandler ThrowUnknownCustomResourceExceptionFlagChanged
		{
			add
			{
				EventHandler eventHandler;
				EventHandler source = throwUnknownCustomResourceExceptionFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Combine(eventHandler, value);
					source = Interlocked.CompareExchange(ref throwUnknownCustomResourceExceptionFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler source = throwUnknownCustomResourceExceptionFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Remove(eventHandler, value);
					source = Interlocked.CompareExchange(ref throwUnknownCustomResourceExceptionFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
		}

		#endregion

		#region public event EventHandler DontLoadCustomResourcesFlagChanged

		private EventHandler dontLoadCustomResourcesFlagChangedHandler;

		public event EventHandler DontLoadCustomResourcesFlagChanged
		{
			add
			{
				EventHandler eventHandler;
				EventHandler source = dontLoadCustomResourcesFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Combine(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontLoadCustomResourcesFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler source = dontLoadCustomResourcesFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Remove(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontLoadCustomResourcesFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
		}

		#endregion

		#region public event EventHandler DontLoadUnknownResourcesFlagChanged

		private EventHandler dontLoadUnknownResourcesFlagChangedHandler;

		public event EventHandler DontLoadUnknownResourcesFlagChanged
		{
			add
			{
				EventHandler eventHandler;
				EventHandler source = dontLoadUnknownResourcesFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Combine(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontLoadUnknownResourcesFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler source = dontLoadUnknownResourcesFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Remove(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontLoadUnknownResourcesFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
		}

		#endregion

		#region public event EventHandler DontUseTypeIdentifiersFlagChanged

		private EventHandler dontUseTypeIdentifiersFlagChangedHandler;

		public event EventHandler DontUseTypeIdentifiersFlagChanged
		{
			add
			{
				EventHandler eventHandler;
				EventHandler source = dontUseTypeIdentifiersFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Combine(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontUseTypeIdentifiersFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
			remove
			{
				EventHandler eventHandler;
				EventHandler source = dontUseTypeIdentifiersFlagChangedHandler;
				do
				{
					eventHandler = source;
					EventHandler obtained = (EventHandler)Delegate.Remove(eventHandler, value);
					source = Interlocked.CompareExchange(ref dontUseTypeIdentifiersFlagChangedHandler, obtained, eventHandler);
				} while (source != eventHandler);
			}
		}

		#endregion

		// Indexer

		[System.Runtime.CompilerServices.IndexerName("Constructor")]
		public CustomResourceConstructor this[Guid type]
		{
			get { return Construct(type); }
			set { Change(type, value); }
		}

		[System.Runtime.CompilerServices.IndexerName("Constructor")]
		public CustomResourceConstructor this[Type type]
		{
			get { return Construct(type); }
			set { Change(type, value); }
		}

		// Registration

		#region public void Register(CustomResourceConstructor constructor)

		public void Register(CustomResourceConstructor constructor)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");

			register(constructor, null, null, false);
		}

		#endregion

		#region public void Register(CustomResourceConstructor constructor, string id)

		public void Register(CustomResourceConstructor constructor, string id)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");

			register(constructor, null, id, false);
		}

		#endregion

		#region public void Register(CustomResourceConstructor constructor, Guid innerType)

		public void Register(CustomResourceConstructor constructor, Guid innerType)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");

			register(constructor, innerType, null, false);
		}

		#endregion

		#region public void Register(CustomResourceConstructor constructor, Guid innerType, string id)

		public void Register(CustomResourceConstructor constructor, Guid innerType, string id)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");

			register(constructor, innerType, id, false);
		}

		#endregion

		#region public void Register(CustomResourceConstructor constructor, Type innerType)

		/// <summary>
		/// A null inner type falls back to registration keyed by the wrapper type alone.
		/// </summary>
		public void Register(CustomResourceConstructor constructor, Type innerType)
		{
			if (innerType == null)
				Register(constructor);
			else
				Register(constructor, GetTypeGuid(innerType));
		}

		#endregion

		#region public void Register(CustomResourceConstructor constructor, Type innerType, string id)

		public void Register(CustomResourceConstructor constructor, Type innerType, string id)
		{
			if (innerType == null)
				Register(constructor, id);
			else
				Register(constructor, GetTypeGuid(innerType), id);
		}

		#endregion

		#region public void Register(Guid type)

		/// <summary>
		/// Registered without a constructor, so the entry is marked serializable and GetObjectFrame
		/// wraps such objects in SerializableResource.
		/// </summary>
		public void Register(Guid type)
		{
			// takes no constructor, so it will be serialized and deserialized in foreign application
			register(type, getTypeIdString(type));
		}

		#endregion

		#region public void Register(Guid type, string id)

		/// <summary>
		/// A null id falls back to the full name of the type resolved from the GUID.
		/// </summary>
		public void Register(Guid type, string id)
		{
			// takes no constructor, so it will be serialized and deserialized in foreign application

			if (id == null)
				id = getTypeIdString(type);
			register(type, id);
		}

		#endregion

		#region public void Register(Type type)

		public void Register(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");

			// takes no constructor, so it will be serialized and deserialized in foreign application
			register(GetTypeGuid(type), getTypeIdString(type));
		}

		#endregion

		#region public void Register(Type type, string id)

		public void Register(Type type, string id)
		{
			// takes no constructor, so it will be serialized and deserialized in foreign application
			if (type == null) throw new ArgumentNullException("type");

			if (id == null)
				id = getTypeIdString(type);

			register(GetTypeGuid(type), id);
		}

		#endregion

		#region public bool IsRegistered(Guid type)

		public bool IsRegistered(Guid type)
		{
			int index = getItemIndex(type);
			return index != -1;
		}

		#endregion

		#region public bool IsRegistered(Type type)

		public bool IsRegistered(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			return IsRegistered(GetTypeGuid(type));
		}

		#endregion

		#region public bool IsRegistered(string id)

		public bool IsRegistered(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			return index != -1;
		}

		#endregion

		#region public bool IsSerializable(Guid type)

		public bool IsSerializable(Guid type)
		{
			int index = getItemIndex(type);
			if (index == -1) return false;
			return data[index].isSerializable;
		}

		#endregion

		#region public bool IsSerializable(Type type)

		public bool IsSerializable(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			return IsSerializable(GetTypeGuid(type));
		}

		#endregion

		#region public bool IsSerializable(string id)

		public bool IsSerializable(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			if (index == -1) return false;
			return data[index].isSerializable;
		}

		#endregion

		#region public void Remove(Guid type)

		public void Remove(Guid type)
		{
			int index = getItemIndex(type);
			remove(index);
		}

		#endregion

		#region public void Remove(Type type)

		public void Remove(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			Remove(GetTypeGuid(type));
		}

		#endregion

		#region public void Remove(string id)

		public void Remove(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			remove(index);
		}

		#endregion

		#region public void Remove(CustomResourceConstructor constructor)

		/// <summary>
		/// The constructor is run once to find the wrapper type; removal is by that wrapper GUID.
		/// </summary>
		public void Remove(CustomResourceConstructor constructor)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");
			Guid? innerType;
			int index = getItemIndex(GetTypeGuid(getType(constructor, out innerType)));
			remove(index);
		}

		#endregion

		#region public void RemoveAll()

		/// <summary>
		/// Protected service entries stay; everything else, including standard types, is removed.
		/// The inhibited list is left untouched.
		/// </summary>
		public void RemoveAll()
		{
			data.RemoveAll(Data => !Data.isProtected);
		}

		#endregion

		// Constructor property access

		#region public CustomResourceConstructor Construct(Guid type)

		public CustomResourceConstructor Construct(Guid type)
		{
			int index = getItemIndex(type);
			if (index == -1) return null;

			return data[index].constructor;
		}

		#endregion

		#region public CustomResourceConstructor Construct(Type type)

		public CustomResourceConstructor Construct(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");

			return Construct(GetTypeGuid(type));
		}

		#endregion

		#region public CustomResourceConstructor Construct(string id)

		public CustomResourceConstructor Construct(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			if (index == -1) return null;

			return data[index].constructor;
		}

		#endregion

		#region public void Change(Guid type, CustomResourceConstructor constructor)

		public void Change(Guid type, CustomResourceConstructor constructor)
		{
			if (constructor == null) throw new ArgumentNullException("constructor");

			int index = getItemIndex(type);
			change(index, constructor);
		}

		#endregion

		#region public void Change(Type type, CustomResourceConstructor constructor)

		public void Change(Type type, CustomResourceConstructor constructor)
		{
			if (type == null) throw new ArgumentNullException("type");

			Change(GetTypeGuid(type), constructor);
		}

		#endregion

		#region public void Change(string id, CustomResourceConstructor constructor)

		public void Change(string id, CustomResourceConstructor constructor)
		{
			if (id == null) throw new ArgumentNullException("id");

			int index = getItemIndex(id);
			change(index, constructor);
		}

		#endregion

		// Object access

		#region public ICustomResource GetObjectFrame(object obj)

		/// <summary>
		/// Returns an ICustomResource object that is speciially associated with given object for object storaging. If there is no such special association, the result is null.
		/// </summary>
		/// <param name="obj">The object that is stored in result ICustomResource object.</param>
		/// <returns>ICustomResource object in storaging frame that is specially associated with given CLR-oject. Or null if there is no such association.</returns>
		public ICustomResource GetObjectFrame(object obj)
		{
			if (obj == null) throw new ArgumentNullException("GetObjectFrame.obj");
			ICustomResource resource = obj as ICustomResource;
			if (resource != null) return resource;

			int index = getItemIndex(GetTypeGuid(obj.GetType()));
			if (index == -1) return null;
			CustomResourceData item = data[index];
			if (item.isSerializable)
				return new SerializableResource(obj);

			CustomResourceConstructor constructor = item.constructor;
			if (constructor == null)
				return null;

			// A fresh wrapper is created per call. When it reports it can manage cloning, the
			// object is set without cloning; otherwise it is set through IManagedValue.
			ICustomResource value = constructor();
			if (value.CanManageCloning(true))
				((IManagedCloneableValue)value).Set(obj, false);
			else
				((IManagedValue)value).Set(obj);

			return value;
		}

		#endregion
		#region public object GetEnframedObject(object obj)

		/// <summary>
		/// Returns an object in storaging frame that is associated with CLR-type of given object. If there is no such association, obj argument is returned.
		/// </summary>
		/// <param name="obj">CLR-object with assigned type.</param>
		/// <returns>Returns framed ICustomResource object or given CLR-object if ther is no association.</returns>
		public object GetEnframedObject(object obj)
		{
			object result = GetObjectFrame(obj);
			if (result == null)
				result = obj;
			return result;
		}

		#endregion

		// Events invocation

		#region public void OnUnknownCustomResourceFound(UnknownCustomResourceEventArgs e)

		public void OnUnknownCustomResourceFound(UnknownCustomResourceEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("OnUnknownCustomResourceFound.e");
			if (throwUnknownCustomResourceExceptionFlag)
				throw new CustomResourceException(this, CustomResourceExceptionType.UnknownCustomResource, "Обнаружен незарегистрированный ресурс CustomResource");
			if (unknownCustomResourceFoundHandler != null)
				unknownCustomResourceFoundHandler(this, e);
		}

		#endregion

		// Methods

		#region public Guid? GetConstructorGuid(CustomResourceConstructor constructor)

		public Guid? GetConstructorGuid(CustomResourceConstructor constructor)
		{
			if (constructor == null)
				throw new ArgumentNullException("constructor");
			foreach (CustomResourceData item in data)
				if (item.constructor == constructor)
					return item.type;
			return null;
		}

		#endregion

		#region public void InhibitTypeLoading(Type type)

		/// <summary>
		/// Inhibits loading of type of given resource. No one instance of such type will be loaded.
		/// </summary>
		/// <param name="type">Type associated with resource that will not be loaded.</param>
		public void InhibitTypeLoading(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			InhibitTypeLoading(GetTypeGuid(type));
		}

		#endregion
		#region public void InhibitTypeLoading(Guid guid)

		/// <summary>
		/// Inhibits loading of type of resource with given GUID. No one instance of such type will be loaded.
		/// </summary>
		/// <param name="guid">Type associated with resource that will not be loaded.</param>
		public void InhibitTypeLoading(Guid guid)
		{
			int index = getItemIndex(guid);
			if (index < 0)
				throwInhibitUnregistered();
			else
				guid = data[index].type; // use guid only!

			// Adding is idempotent; a GUID is never stored twice.
			if (isGuidInhibited(guid)) return;
			inhibitedGuids.Add(guid);
		}

		#endregion
		#region public void InhibitTypeLoading(string id)

		/// <summary>
		/// Inhibits loading of type of resource with given type identifier. No one instance of such type will be loaded.
		/// </summary>
		/// <param name="id">Type identifier associated with resource that will not be loaded.</param>
		public void InhibitTypeLoading(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			if (index < 0)
				throwInhibitUnregistered();

			// Inhibition is stored by wrapper GUID even when asked by id.
			Guid guid = data[index].type;

			if (isGuidInhibited(guid)) return;
			inhibitedGuids.Add(guid);
		}

		#endregion
		#region public void InhibitRegisteredTypesLoading()

		/// <summary>
		/// Inhibits every entry currently registered, including protected ones; entries registered
		/// later are not affected.
		/// </summary>
		public void InhibitRegisteredTypesLoading()
		{
			foreach (CustomResourceData item in data)
			{
				if (isGuidInhibited(item.type)) continue;
				inhibitedGuids.Add(item.type);
			}
		}

		#endregion

		#region public void AllowTypeLoading(Type type)

		/// <summary>
		/// Allows loading of type of given resource.
		/// </summary>
		/// <param name="type">Type associated with resource that will be allowed to load.</param>
		public void AllowTypeLoading(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			AllowTypeLoading(GetTypeGuid(type));
		}

		#endregion
		#region public void AllowTypeLoading(Guid guid)

		/// <summary>
		/// Allows loading of type of resource with given GUID.
		/// </summary>
		/// <param name="guid">Type associated with resource that will be allowed to load.</param>
		public void AllowTypeLoading(Guid guid)
		{
			int index = getItemIndex(guid);
			if (index < 0)
				throwAllowUnregistered();
			else
				guid = data[index].type; // use guid only!

			if (!isGuidInhibited(guid)) return;
			inhibitedGuids.Remove(guid);
		}

		#endregion
		#region public void AllowTypeLoading(string id)

		/// <summary>
		/// Allows loading of type of resource with given type identifier.
		/// </summary>
		/// <param name="id">Type identifier associated with resource that will be allowed to load.</param>
		public void AllowTypeLoading(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);

			Guid guid = data[index].type;

			if (!isGuidInhibited(guid)) return;
			inhibitedGuids.Remove(guid);
		}

		#endregion
		#region public void AllowRegisteredTypesLoading()

		public void AllowRegisteredTypesLoading()
		{
			foreach (CustomResourceData item in data)
			{
				if (!isGuidInhibited(item.type)) continue;
				inhibitedGuids.Remove(item.type);
			}
		}

		#endregion

		#region public bool IsTypeLoadingInhibited(Type type)

		/// <summary>
		/// Return whether loading of type of given resource is inhibited. Such resource can not be loaded.
		/// </summary>
		/// <param name="type">Type associated with resource that will not be loaded.</param>
		public bool IsTypeLoadingInhibited(Type type)
		{
			if (type == null) throw new ArgumentNullException("type");
			return IsTypeLoadingInhibited(GetTypeGuid(type));
		}

		#endregion

		#region public bool IsTypeLoadingInhibited(Guid guid)

		/// <summary>
		/// Return whether loading of type of resource with given GUID is inhibited. No one instance of such type can be loaded.
		/// </summary>
		/// <param name="guid">Type associated with resource that will not be loaded.</param>
		public bool IsTypeLoadingInhibited(Guid guid)
		{
			int index = getItemIndex(guid);
			if (index < 0)
				return false;
			else
				guid = data[index].type; // use guid only!

			return isGuidInhibited(guid);
		}

		#endregion

		#region public bool IsTypeLoadingInhibited(string id)

		/// <summary>
		/// Return whether loading of type of resource with given type identifier is inhibited. No one instance of such type can be loaded.
		/// </summary>
		/// <param name="id">Type identifier associated with resource that will not be loaded.</param>
		public bool IsTypeLoadingInhibited(string id)
		{
			if (id == null) throw new ArgumentNullException("id");
			int index = getItemIndex(id);
			if (index < 0)
				return false;

			Guid guid = data[index].type;

			return isGuidInhibited(guid);
		}

		#endregion

		#region public bool CanLoadType(Type type, bool typeShouldBeRegistered)

		/// <summary>
		/// Returns if type of given resource can be loaded.
		/// </summary>
		/// <param name="type">Type of checked CustomResource.</param>
		public bool CanLoadType(Type type, bool typeShouldBeRegistered)
		{
			if (type == null) throw new ArgumentNullException("type");
			return CanLoadType(GetTypeGuid(type), typeShouldBeRegistered);
		}

		#endregion
		#region public bool CanLoadType(Guid guid, bool typeShouldBeRegistered)

		/// <summary>
		/// Returns if type of resource with given GUID can be loaded.
		/// </summary>
		/// <param name="guid">GUID of type of checked CustomResource.</param>

		public bool CanLoadType(Guid guid, bool typeShouldBeRegistered)
		{
			if (!IsTypeLoadingInhibited(guid))
				if (!typeShouldBeRegistered || IsRegistered(guid))
					if (!dontLoadCustomResourcesFlag)
						return true;
			return false;
		}

		#endregion
		#region public bool CanLoadType(string id, bool typeShouldBeRegistered)

		/// <summary>
		/// Returns if type of resource with given type identifier can be loaded.
		/// </summary>
		/// <param name="id">Type identifier of type of checked CustomResource.</param>
		public bool CanLoadType(string id, bool typeShouldBeRegistered)
		{
			if (id == null) throw new ArgumentNullException("id");

			if (!IsTypeLoadingInhibited(id))
				if (!typeShouldBeRegistered || IsRegistered(id))
					if (!dontLoadCustomResourcesFlag)
						return true;
			return false;
		}

		#endregion
		#region public bool CanLoadType(Type type)

		/// <summary>
		/// Returns if type of given resource can be loaded.
		/// </summary>
		/// <param name="type">Type of checked CustomResource.</param>
		public bool CanLoadType(Type type)
		{
			return CanLoadType(type, true);
		}

		#endregion
		#region public bool CanLoadType(Guid guid)

		/// <summary>
		/// Returns if type of resource with given GUID can be loaded.
		/// </summary>
		/// <param name="guid">GUID of type of checked CustomResource.</param>

		public bool CanLoadType(Guid guid)
		{
			return CanLoadType(guid, true);
		}

		#endregion
		#region public bool CanLoadType(string id)

		/// <summary>
		/// Returns if type of resource with given type identifier can be loaded.
		/// </summary>
		/// <param name="id">Type identifier of type of checked CustomResource.</param>
		public bool CanLoadType(string id)
		{
			return CanLoadType(id, true);
		}

		#endregion

		#region public bool RegisterStandartTypes()

		public bool RegisterStandartTypes()
		{
			return registerStandartTypes();
		}

		#endregion

		#region public string GetTypeIdentifier(Guid type)

		/// <summary>
		/// May return null for a wrapper registered without an id.
		/// </summary>
		public string GetTypeIdentifier(Guid type)
		{
			int index = getItemIndex(type);
			if (index < 0)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "По заданному типу невозможно получить его строку-идентификатор");
			CustomResourceData d = data[index];
			return d.id;
		}

		#endregion

		#region public string GetTypeIdentifier(Type type)

		public string GetTypeIdentifier(Type type)
		{
			return GetTypeIdentifier(GetTypeGuid(type));
		}

		#endregion

		#region public Guid GetIdentifierGuid(string id)

		public Guid GetIdentifierGuid(string id)
		{
			int index = getItemIndex(id);
			if (index < 0)
				throw new CustomResourceException(this, CustomResourceExceptionType.CustomResourceProvider, "По заданной строке-идентификатору невозможно получить его тип");
			var d = data[index];
			return d.type;
		}

		#endregion

		#region public static List<CustomResourceRegisterItem> RegisterItems { get; private set; }

		/// <summary>
		/// Shared by all providers; entries added here reach a provider only at its construction or
		/// through RegisterStandartTypes.
		/// </summary>
		public static List<CustomResourceRegisterItem> RegisterItems
		{
			get;
			private set;
		}

		#endregion

		#region static CustomResourceProvider()

		static CustomResourceProvider()
		{
			RegisterItems = new List<CustomResourceRegisterItem>();
		}

		#endregion

		#region public override string ToString()

		public override string ToString()
		{
			return "CustomResourceProvider: Count = " + TypeCount;
		}

		#endregion

		// ICloneable

		#region public object Clone()

		public object Clone()
		{
			CustomResourceProvider result = new CustomResourceProvider(this);
			result.SetupEvents(this);
			return result;
		}

		#endregion

		// Managed events

		#region public void SetupEvents(IManagedEvents obj)

		public void SetupEvents(IManagedEvents obj)
		{
			if (obj == null) throw new ArgumentNullException("SetupEvents.obj");
			CustomResourceProvider provider = obj as CustomResourceProvider;
			if (provider == null)
				ResourceTools.ThrowSetupEventsException("CustomResourceProvider");
			dontLoadCustomResourcesFlagChangedHandler = provider.dontLoadCustomResourcesFlagChangedHandler;
			dontLoadUnknownResourcesFlagChangedHandler = provider.dontLoadUnknownResourcesFlagChangedHandler;
			dontUseTypeIdentifiersFlagChangedHandler = provider.dontUseTypeIdentifiersFlagChangedHandler;
			throwUnknownCustomResourceExceptionFlagChangedHandler = provider.throwUnknownCustomResourceExceptionFlagChangedHandler;
			unknownCustomResourceFoundHandler = provider.unknownCustomResourceFoundHandler;
		}

		#endregion

		#region public void ClearEvents()

		/// <summary>
		/// Drops every subscriber at once; raising events afterwards does nothing.
		/// </summary>
		public void ClearEvents()
		{
			dontLoadCustomResourcesFlagChangedHandler = null;
			dontLoadUnknownResourcesFlagChangedHandler = null;
			dontUseTypeIdentifiersFlagChangedHandler = null;
			throwUnknownCustomResourceExceptionFlagChangedHandler = null;
			unknownCustomResourceFoundHandler = null;
		}

		#endregion
	}
}
