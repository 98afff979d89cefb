/*
 * Declares a registry of custom resource types as CustomResourceData entries, each linking a type
 * Guid, an optional inner type Guid, a string id and a constructor reference, alongside a list of
 * inhibited Guids and four flags. Most public operations come in overloads that address an entry
 * by Guid, by Type or by string id, grouped into registering, removing, constructing, changing,
 * framing, restricting and identifier lookups. Each flag has a change event with a private handler
 * field and an invoker. As written, value-returning members return false, 0, null or Guid.Empty,
 * and void members take no action.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;

namespace Ralsavel.Resources
    {
    /// <summary>
    /// Custom resource provider.
    /// </summary>
    public sealed class CustomResourceProvider : MarshalByRefObject, ICloneable, IManagedEvents
        {
        #region EVENTS

        /// <summary>
        /// Each of the five events below has explicit add and remove accessors instead of a
        /// compiler-generated field, paired with one of these private delegate fields.
        /// </summary>
        private UnknownCustomResourceEventHandler unknownCustomResourceFoundHandler;

        private EventHandler throwUnknownCustomResourceExceptionFlagChangedHandler;

        private EventHandler dontLoadCustomResourcesFlagChangedHandler;

        private EventHandler dontLoadUnknownResourcesFlagChangedHandler;

        private EventHandler dontUseTypeIdentifiersFlagChangedHandler;

        /// <summary>
        /// This event uses its own UnknownCustomResourceEventHandler delegate type; the four flag
        /// events use plain EventHandler.
        /// </summary>
        public event UnknownCustomResourceEventHandler UnknownCustomResourceFound
            {
            add
                {
                }
            remove
                {
                }
            }

        public event EventHandler ThrowUnknownCustomResourceExceptionFlagChanged
            {
            add
                {
                }
            remove
                {
                }
            }

        public event EventHandler DontLoadCustomResourcesFlagChanged
            {
            add
                {
                }
            remove
                {
                }
            }

        public event EventHandler DontLoadUnknownResourcesFlagChanged
            {
            add
                {
                }
            remove
                {
                }
            }

        public event EventHandler DontUseTypeIdentifiersFlagChanged
            {
            add
                {
                }
            remove
                {
                }
            }

        #endregion /* EVENTS */



        #region EVENT INVOKERS

        /// <summary>
        /// Public, unlike the four flag-change invokers, so code outside the provider can raise
        /// this event.
        /// </summary>
        public void OnUnknownCustomResourceFound(UnknownCustomResourceEventArgs e)
            {
            }

        /// <summary>
        /// One private invoker per flag-change event, matching the four bool flag fields.
        /// </summary>
        private void OnThrowUnknownCustomResourceExceptionFlagChanged(EventArgs e)
            {
            }

        private void OnDontLoadCustomResourcesFlagChanged(EventArgs e)
            {
            }

        private void OnDontLoadUnknownResourcesFlagChanged(EventArgs e)
            {
            }

        private void OnDontUseTypeIdentifiersFlagChanged(EventArgs e)
            {
            }

        #endregion /* EVENT INVOKERS */



        #region FIELDS

        /// <summary>
        /// Registry entries. The private getItemIndex overloads return an int, and remove and
        /// change take an int index.
        /// </summary>
        private List<CustomResourceData> data;

        /// <summary>
        /// Inhibited type Guids, held in a list separate from the registry entries in data.
        /// </summary>
        private List<Guid> inhibitedGuids;

        /// <summary>
        /// Each of the four bool fields shares its name with a public property and with a
        /// ...FlagChanged event.
        /// </summary>
        private bool throwUnknownCustomResourceExceptionFlag;

        private bool dontLoadCustomResourcesFlag;
        private bool dontLoadUnknownResourcesFlag;

        private bool dontUseTypeIdentifiersFlag;

        #endregion /* FIELDS */



        #region PROPERTIES

        /// <summary>
        /// Count of registered custom resource types.
        /// </summary>
        public int TypeCount
            {
            // Returns 0 as written, without reading data.
            get
                {
                int result;
                result = 0;
                return result;
                }
            }

        /// <summary>
        /// The four flag properties each have a getter and a setter. As written, the getters return
        /// false, and the setters neither touch the fields nor raise the change events.
        /// </summary>
        public bool ThrowUnknownCustomResourceExceptionFlag
            {
            get
                {
                bool result = false;
                return result;
                }
            set
                {
                }
            }

        /// <summary>
        /// Indicates whether custom resources shouldn't be loaded standartly.
        /// </summary>
        public bool DontLoadCustomResourcesFlag
            {
            get
                {
                bool result = false;
                return result;
                }
            set
                {
                }
            }

        /// <summary>
        /// Same getter and setter shape as the two flags above, with its own
        /// DontLoadUnknownResourcesFlagChanged event.
        /// </summary>
        public bool DontLoadUnknownResourcesFlag
            {
            get
                {
                bool result = false;
                return result;
                }
            set
                {
                }
            }

        /// <summary>
        /// Same shape again, paired with DontUseTypeIdentifiersFlagChanged.
        /// </summary>
        public bool DontUseTypeIdentifiersFlag
            {
            get
                {
                bool result = false;
                return result;
                }
            set
                {
                }
            }

        /// <summary>
        /// Static, so one list is shared by every provider instance. Its setter is private, leaving
        /// members of this class, such as the static constructor, to assign it.
        /// </summary>
        public static List<CustomResourceRegisterItem> RegisterItems { get; private set; }

        #endregion /* PROPERTIES */



        #region INDEXERS

        /// <summary>
        /// IndexerName renames the compiled indexer property from Item to Constructor, as seen by
        /// languages without indexer syntax. C# requires every indexer in a type to use the same
        /// name, which is why both indexers carry it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Constructor")]
        /// <summary>
        /// Resource constructor reference.
        /// </summary>
        /// <param name="type">The resource type identifier.</param>
        public CustomResourceConstructor this[Guid type]
            {
            get
                {
                CustomResourceConstructor result;
                result = null;
                return result;
                }
            set
                {
                }
            }

        [System.Runtime.CompilerServices.IndexerName("Constructor")]
        /// <summary>
        /// Resource constructor reference.
        /// </summary>
        /// <param name="type">The resource type.</param>
        public CustomResourceConstructor this[Type type]
            {
            // Overload keyed by Type rather than Guid; as written, both indexers' getters return
            // null and their setters do nothing.
            get
                {
                CustomResourceConstructor result;
                result = null;
                return result;
                }
            set
                {
                }
            }

        #endregion /* INDEXERS */



        #region METHODS

        /// <summary>
        /// Takes one Guid and returns false as written.
        /// </summary>
        private bool isGuidInhibited(Guid guid)
            {
            bool result = false;
            return result;
            }

        /// <summary>
        /// getItemIndex has a Guid overload and a string-id overload, both returning an int; each
        /// returns 0 as written.
        /// </summary>
        private int getItemIndex(Guid type)
            {
            int result;
            result = 0;
            return result;
            }

        /// <summary>
        /// The id is the same kind of string that Register(..., id), IsRegistered(string) and the
        /// other string overloads take.
        /// </summary>
        private int getItemIndex(string id)
            {
            int result;
            result = 0;
            return result;
            }

        /// <summary>
        /// C# requires the out parameter innerType to be assigned on every path before returning,
        /// which is why it is set to null here; null leaves Guid?.HasValue false.
        /// </summary>
        private Type getType(CustomResourceConstructor constructor, out Guid? innerType)
            {
            Type result;
            innerType = null;
            result = null;
            return result;
            }

        /// <summary>
        /// Seven parameterless private helpers, from throwInnerException to throwInvalidId, each
        /// named for one error case.
        /// </summary>
        private void throwInnerException()
            {
            }

        private void throwExternalException()
            {
            }

        private void throwIdException()
            {
            }

        private void throwRecursionDetected()
            {
            }

        private void throwInhibitUnregistered()
            {
            }

        private void throwAllowUnregistered()
            {
            }

        private void throwInvalidId()
            {
            }

        /// <summary>
        /// Two overloads: this one also takes an int ignoredIndex, the other only the constructor
        /// and the id. Both return a CustomResourceData, and both return null as written.
        /// </summary>
        private CustomResourceData getCustomResourceData(CustomResourceConstructor constructor, string id,
                                                         int ignoredIndex)
            {
            CustomResourceData result;
            result = null;
            return result;
            }

        private CustomResourceData getCustomResourceData(CustomResourceConstructor constructor, string id)
            {
            CustomResourceData result;
            result = null;
            return result;
            }

        /// <summary>
        /// Takes the constructor, an optional inner type Guid, an id and an isProtected flag: the
        /// same values CustomResourceData stores in its constructor, innerType, id and isProtected
        /// fields.
        /// </summary>
        private void register(CustomResourceConstructor constructor, Guid? innerType, string id, bool isProtected)
            {
            }

        /// <summary>
        /// getTypeIdString has Type and Guid overloads returning a string; null as written.
        /// </summary>
        private string getTypeIdString(Type type)
            {
            string result;
            result = null;
            return result;
            }

        private string getTypeIdString(Guid guid)
            {
            string result;
            result = null;
            return result;
            }

        #region MISC METHODS

        /// <summary>
        /// This register overload takes only a Guid and an id, with no constructor, matching the
        /// CustomResourceData(Guid, string) constructor.
        /// </summary>
        private void register(Guid type, string id)
            {
            }

        private void remove(int index)
            {
            }

        private void change(int index, CustomResourceConstructor constructor)
            {
            }

        /// <summary>
        /// Private counterpart of the public RegisterStandartTypes; both return a bool, false as
        /// written.
        /// </summary>
        private bool registerStandartTypes()
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* MISC METHODS */

        #endregion /* METHODS */



        #region PUBLIC METHODS

        #region REGISTERING METHODS

        /// <summary>
        /// Ten Register overloads. Six take a CustomResourceConstructor, optionally with an inner
        /// type given as a Guid or a Type, and optionally with an id. Four take only a Guid or a
        /// Type, optionally with an id.
        /// </summary>
        public void Register(CustomResourceConstructor constructor)
            {
            }

        public void Register(CustomResourceConstructor constructor, string id)
            {
            }

        public void Register(CustomResourceConstructor constructor, Guid innerType)
            {
            }

        public void Register(CustomResourceConstructor constructor, Guid innerType, string id)
            {
            }

        public void Register(CustomResourceConstructor constructor, Type innerType)
            {
            }

        public void Register(CustomResourceConstructor constructor, Type innerType, string id)
            {
            }

        public void Register(Guid type)
            {
            }

        public void Register(Guid type, string id)
            {
            }

        public void Register(Type type)
            {
            }

        public void Register(Type type, string id)
            {
            }

        /// <summary>
        /// IsRegistered and IsSerializable each accept a Guid, a Type or a string id.
        /// isSerializable is also a per-entry field of CustomResourceData.
        /// </summary>
        public bool IsRegistered(Guid type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsRegistered(Type type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsRegistered(string id)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsSerializable(Guid type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsSerializable(Type type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsSerializable(string id)
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* REGISTERING METHODS */

        #region REMOVING METHODS

        /// <summary>
        /// Remove accepts a Guid, a Type, a string id or the constructor itself; RemoveAll takes no
        /// argument.
        /// </summary>
        public void Remove(Guid type)
            {
            }

        public void Remove(Type type)
            {
            }

        public void Remove(string id)
            {
            }

        /// <summary>
        /// This overload identifies an entry by the constructor reference, the same kind of value
        /// CustomResourceData holds in its constructor field.
        /// </summary>
        public void Remove(CustomResourceConstructor constructor)
            {
            }

        public void RemoveAll()
            {
            }

        #endregion /* REMOVING METHODS */

        #region CONSTRUCTING METHODS

        /// <summary>
        /// Construct returns a CustomResourceConstructor, the type the indexers and the Register
        /// overloads handle, given a Guid, a Type or an id; null as written.
        /// </summary>
        public CustomResourceConstructor Construct(Guid type)
            {
            CustomResourceConstructor result;
            result = null;
            return result;
            }

        public CustomResourceConstructor Construct(Type type)
            {
            CustomResourceConstructor result;
            result = null;
            return result;
            }

        public CustomResourceConstructor Construct(string id)
            {
            CustomResourceConstructor result;
            result = null;
            return result;
            }

        #endregion /* CONSTRUCTING METHODS */

        #region CHANGING METHODS

        /// <summary>
        /// Change pairs a Guid, a Type or an id with a constructor; the private change takes an int
        /// index instead.
        /// </summary>
        public void Change(Guid type, CustomResourceConstructor constructor)
            {
            }

        public void Change(Type type, CustomResourceConstructor constructor)
            {
            }

        public void Change(string id, CustomResourceConstructor constructor)
            {
            }

        #endregion /* CHANGING METHODS */

        #region OBJECT FRAMING METHODS

        /// <summary>
        /// GetObjectFrame returns an ICustomResource for an arbitrary object, and GetEnframedObject
        /// returns a plain object; both return null as written.
        /// </summary>
        public ICustomResource GetObjectFrame(object obj)
            {
            ICustomResource result;
            result = null;
            return result;
            }

        public object GetEnframedObject(object obj)
            {
            object result;
            result = null;
            return result;
            }

        #endregion /* OBJECT FRAMING METHODS */


        #region RETRIEVING INFO METHODS

        /// <summary>
        /// Returns Guid?, so a result can carry no Guid at all; null as written.
        /// </summary>
        public Guid? GetConstructorGuid(CustomResourceConstructor constructor)
            {
            Guid? result;
            result = null;
            return result;
            }

        #endregion /* RETRIEVING INFO METHODS */


        #region RESTRICTING METHODS

        #region INHIBIT

        /// <summary>
        /// Inhibit and Allow each come as Type, Guid and id overloads.
        /// </summary>
        public void InhibitTypeLoading(Type type)
            {
            }

        public void InhibitTypeLoading(Guid guid)
            {
            }

        public void InhibitTypeLoading(string id)
            {
            }

        /// <summary>
        /// InhibitRegisteredTypesLoading and AllowRegisteredTypesLoading take no argument, unlike
        /// the per-type forms.
        /// </summary>
        public void InhibitRegisteredTypesLoading()
            {
            }

        #endregion /* INHIBIT */

        #region ALLOW

        public void AllowTypeLoading(Type type)
            {
            }

        public void AllowTypeLoading(Guid guid)
            {
            }

        public void AllowTypeLoading(string id)
            {
            }

        public void AllowRegisteredTypesLoading()
            {
            }

        #endregion /* ALLOW */

        #region QUERY

        public bool IsTypeLoadingInhibited(Type type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsTypeLoadingInhibited(Guid guid)
            {
            bool result;
            result = false;
            return result;
            }

        public bool IsTypeLoadingInhibited(string id)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// CanLoadType has two-argument forms that take typeShouldBeRegistered and one-argument
        /// forms without it, each for a Type, a Guid and an id; all return false as written.
        /// </summary>
        public bool CanLoadType(Type type, bool typeShouldBeRegistered)
            {
            bool result;
            result = false;
            return result;
            }

        public bool CanLoadType(Guid guid, bool typeShouldBeRegistered)
            {
            bool result;
            result = false;
            return result;
            }

        public bool CanLoadType(string id, bool typeShouldBeRegistered)
            {
            bool result;
            result = false;
            return result;
            }

        public bool CanLoadType(Type type)
            {
            bool result;
            result = false;
            return result;
            }

        public bool CanLoadType(Guid guid)
            {
            bool result;
            result = false;
            return result;
            }

        public bool CanLoadType(string id)
            {
            bool result;
            result = false;
            return result;
            }

        #endregion /* QUERY */

        #endregion /* RESTRICTIONS */

        /// <summary>
        /// Public counterpart of the private registerStandartTypes, returning a bool.
        /// </summary>
        public bool RegisterStandartTypes()
            {
            bool result;
            result = false;
            return result;
            }

        #region GET IDENTIFIERS

        /// <summary>
        /// GetTypeIdentifier maps a Guid or a Type to a string; GetIdentifierGuid takes a string
        /// and returns a Guid.
        /// </summary>
        public string GetTypeIdentifier(Guid type)
            {
            string result;
            result = null;
            return result;
            }

        public string GetTypeIdentifier(Type type)
            {
            string result;
            result = null;
            return result;
            }

        public Guid GetIdentifierGuid(string id)
            {
            Guid result;
            result = Guid.Empty;
            return result;
            }

        #endregion /* GET IDENTIFIERS */

        #region SERVERICE METHODS

        public override string ToString()
            {
            string result;
            result = null;
            return result;
            }

        /// <summary>
        /// Implements ICloneable, whose Clone returns object.
        /// </summary>
        public object Clone()
            {
            object result;
            result = null;
            return result;
            }

        #endregion /* SERVICE METHODS */

        #endregion /* PUBLIC METHODS */



        #region IManagedEvents Members

        /// <summary>
        /// IManagedEvents members: SetupEvents receives another IManagedEvents, and ClearEvents
        /// takes no argument.
        /// </summary>
        public void SetupEvents(IManagedEvents obj)
            {
            }

        public void ClearEvents()
            {
            }

        #endregion /* IManagedEvents Members */



        #region static CONSTRUCTORS

        /// <summary>
        /// Static constructor; it runs once before the type is first used, which makes it a place
        /// where the static RegisterItems can be assigned.
        /// </summary>
        static CustomResourceProvider()
            {
            }

        #endregion /* static CONSTRUCTORS */



        #region INTERNAL TYPES

        /// <summary>
        /// Private nested entry type with public, mutable fields. It is not visible outside the
        /// provider, so only provider code reads or writes those fields.
        /// </summary>
        private class CustomResourceData
            {
            /// <summary>
            /// Five constructors: two take a Guid type and an id, the second also a constructor;
            /// one adds a Guid innerType; two take byte arrays in place of the Guids.
            /// </summary>
            public CustomResourceData(Guid type, string id)
                {
                }

            public CustomResourceData(Guid type, string id, CustomResourceConstructor constructor)
                {
                }

            public CustomResourceData(Guid type, Guid innerType, string id, CustomResourceConstructor constructor)
                {
                }

            public CustomResourceData(byte[] guid, string id, CustomResourceConstructor constructor)
                {
                }

            public CustomResourceData(byte[] guid, byte[] innerType, string id,
                                      CustomResourceConstructor constructor)
                {
                }

            public Guid type;
            /// <summary>
            /// Nullable, unlike type, so an entry may have no inner type.
            /// </summary>
            public Guid? innerType;

            public CustomResourceConstructor constructor;

            public string id;

            /// <summary>
            /// isProtected matches the flag taken by the private register method.
            /// </summary>
            public bool isProtected;
            public bool isSerializable;
            }

        #endregion /* INTERNAL TYPES */
        }
    }
