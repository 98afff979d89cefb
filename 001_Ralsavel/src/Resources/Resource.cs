/*
 * Holds one typed resource: a name, a value and a default value of some ResourceType, a set of
 * flags, a custom provider and a behaviour provider, with reading and writing through
 * BinaryReader, BinaryWriter and Stream. Array values get a dedicated save helper and load helper
 * for each element type. Custom values go through ICustomResource helpers and a Guid reader and
 * writer. Each of the eighteen public events is backed by a private delegate field of the same
 * handler type and has a private On method taking that event's argument type.
 */
using System;
using Ralsavel.Resources.Custom;
using System.IO;
using Ralsavel.IO;
using Ralsavel;
using System.ComponentModel;

using Ralsavel.IO;

namespace Ralsavel.Resources
{
   /// <summary>
   /// Deriving from MarshalByRefObject means callers across an application-domain boundary get a
   /// proxy to this instance, not a copy of it.
   /// </summary>
   public sealed class Resource : MarshalByRefObject, IFileUseable, ISaveable, ILoadable, IResettable, IManagedValue, IValueComparable, IDeepCloneable, ICloneable, IDisposable, IManagedEvents
   {
      private ResourceType type;
      private Identifier name;
      /// <summary>
      /// value and defaultValue are both typed object, so either can hold a single value or an
      /// array; each has its own ResourceValueIndexer field and its own public Frame property.
      /// </summary>
      private object value;
      private object defaultValue;
      /// <summary>
      /// The flags fall into two groups: dontSaveDefaultValue, hidden and readOnly each have a
      /// Changed event, while ignoreReadOnlyCommand, success and isUnknownCustomResource have none.
      /// </summary>
      private bool dontSaveDefaultValueFlag;
      /// <summary>
      /// Both provider properties pair a CancelEventHandler Changing event, whose argument carries
      /// a Cancel flag, with a plain Changed event.
      /// </summary>
      private CustomResourceProvider provider;
      private ResourceBehaviourProvider behaviour;
      private bool isUnknownCustomResourceFlag;
      private bool hiddenFlag;
      private bool readOnlyFlag;
      private bool ignoreReadOnlyCommandFlag;
      private bool successFlag;
      /// <summary>
      /// uint, so Length cannot be negative and its maximum is 4294967295.
      /// </summary>
      private uint length;
      private ResourceValueIndexer valueIndexer;
      private ResourceValueIndexer defaultValueIndexer;
      /// <summary>
      /// Disposal state, grouped with the public IsDisposed, the private CheckDisposed, and the
      /// Disposing and Disposed events.
      /// </summary>
      private bool isDisposed;
      /// <summary>
      /// Storage for the events further down; each event declares explicit add and remove
      /// accessors, so += and -= on the event run those accessors instead of touching these fields.
      /// </summary>
      private EventHandler nameChanged;
      private EventHandler dontSaveDefaultValueFlagChanged;
      private EventHandler hiddenFlagChanged;
      private EventHandler readOnlyFlagChanged;
      private EventHandler valueChanged;
      /// <summary>
      /// ValueResetting and the two provider Changing events use CancelEventHandler, and Loading
      /// and Saving take CancelEventArgs subclasses, but Disposing is a plain EventHandler.
      /// </summary>
      private CancelEventHandler valueResetting;
      private EventHandler valueResetted;
      private EventHandler defaultValueChanged;
      private CancelEventHandler customProviderChanging;
      private EventHandler customProviderChanged;
      private CancelEventHandler behaviourProviderChanging;
      private EventHandler behaviourProviderChanged;
      private LoadCancelEventHandler loading;
      private LoadEventHandler loaded;
      private SaveCancelEventHandler saving;
      private SaveEventHandler saved;
      private EventHandler disposing;
      private EventHandler disposed;

      private object getEnframedObject(object obj)
      {
         return null;
      }
      /// <summary>
      /// subj is an out parameter, so C# definite-assignment rules require every return path to
      /// assign it before the bool is returned.
      /// </summary>
      private bool setArray(out object subj, object obj)
      {
         subj = default(object);
         return default(bool);
      }
      /// <summary>
      /// Unlike setArray, this takes subj by value, so it can change the object subj refers to but
      /// cannot make the caller's variable point at another object.
      /// </summary>
      private bool setCustom(object subj, object obj)
      {
         return default(bool);
      }
      /// <summary>
      /// setValue is overloaded: this form assigns through an out parameter, and the other form
      /// takes an isFirstLaunch switch.
      /// </summary>
      private void setValue(out object subj, object obj)
      {
         subj = default(object);
      }
      private void checkCustomResourceProvider()
      {
      }

      private void checkResourceReadOnly()
      {
      }
      /// <summary>
      /// The check helpers take a name string alongside the value or values they check;
      /// checkTypeEquals compares two values under one name.
      /// </summary>
      private void checkValueNull(object value, string name)
      {
      }
      private void checkTypeEquals(object value1, object value2, string name)
      {
      }

      /// <summary>
      /// Private instance counterpart of the public static GetResourceType, with an extra name
      /// argument.
      /// </summary>
      private ResourceType getResourceTypeChecked(object value, string name)
      {
         return default(ResourceType);
      }
      /// <summary>
      /// Both array helpers take object instead of a typed array, so any array type can be passed
      /// to one method.
      /// </summary>
      private object arrDeepClone(object obj)
      {
         return null;
      }

      private bool arrayEquals(object obj1, object obj2)
      {
         return default(bool);
      }

      /// <summary>
      /// hasUnknownInfo, hasUnknownArray and the public HasUnknownCustomInfo share the emptyOnly
      /// switch; hasUnknownArray narrows its input to an ICustomResource array.
      /// </summary>
      private bool hasUnknownInfo(object obj, bool emptyOnly)
      {
         bool e = default;
         return e;
      }

      private bool hasUnknownArray(ICustomResource[] obj, bool emptyOnly)
      {
         bool e = default;
         return e;
      }
      private void setValue(object value, bool isFirstLaunch)
      {
      }

      /// <summary>
      /// Same shape as the isFirstLaunch overload of setValue, applied to the default value.
      /// </summary>
      private void setDefaultValue(object value, bool isFirstLaunch)
      {
      }
      /// <summary>
      /// loadGuid and saveGuid must stay symmetric, because whatever saveGuid writes is exactly
      /// what loadGuid has to consume.
      /// </summary>
      private Guid loadGuid(BinaryReader reader)
      {
         Guid e = default;
         return e;
      }
      private void saveGuid(BinaryWriter writer, Guid type)
      {
      }

      /// <summary>
      /// Reading a custom resource pairs with saveCustomResource below; the two have to agree on
      /// field order, or every later read in the stream is misaligned.
      /// </summary>
      private ICustomResource loadCustomResource(BinaryReader reader)
      {
         ICustomResource e = default;
         return e;
      }

      private void saveCustomResource(BinaryWriter writer, ICustomResource resource)
      {
      }

      /// <summary>
      /// Sixteen save helpers cover custom, Int16, Int32, Int64, their unsigned forms, String,
      /// Boolean, Byte, SByte, Char, Decimal, Single, Double and DateTime arrays. Each has a load
      /// helper for the same element type, so a layout change on one side needs the same change on
      /// the other.
      /// </summary>
      private void saveCustomArray(BinaryWriter writer, object value)
      {
      }
      private void saveInt16Array(BinaryWriter writer, object value)
      {
      }
      private void saveInt32Array(BinaryWriter writer, object value)
      {
      }

      private void saveInt64Array(BinaryWriter writer, object value)
      {
      }

      private void saveUInt16Array(BinaryWriter writer, object value)
      {
      }

      private void saveUInt32Array(BinaryWriter writer, object value)
      {
      }

      private void saveUInt64Array(BinaryWriter writer, object value)
      {
      }
      private void saveStringArray(BinaryWriter writer, object value)
      {
      }
      private void saveBooleanArray(BinaryWriter writer, object value)
      {
      }

      private void saveByteArray(BinaryWriter writer, object value)
      {
      }
      private void saveSByteArray(BinaryWriter writer, object value)
      {
      }

      private void saveCharArray(BinaryWriter writer, object value)
      {
      }

      private void saveDecimalArray(BinaryWriter writer, object value)
      {
      }

      private void saveSingleArray(BinaryWriter writer, object value)
      {
      }

      private void saveDoubleArray(BinaryWriter writer, object value)
      {
      }

      private void saveDateTimeArray(BinaryWriter writer, object value)
      {
      }

      /// <summary>
      /// The load counterparts return object, the same type as the value and defaultValue fields.
      /// </summary>
      private object loadCustomArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private object loadInt16Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private object loadInt32Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadInt64Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadUInt16Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadUInt32Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadUInt64Array(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private object loadStringArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private object loadBooleanArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadByteArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private object loadSByteArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadCharArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadDecimalArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadSingleArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadDoubleArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }

      private object loadDateTimeArray(BinaryReader reader)
      {
         object e = default;
         return e;
      }
      private void CheckDisposed()
      {
      }

      private void OnNameChanged(EventArgs e)
      {
      }

      private void OnDontSaveDefaultValueFlagChanged(EventArgs e)
      {
      }

      private void OnHiddenFlagChanged(EventArgs e)
      {
      }
      private void OnReadOnlyFlagChanged(EventArgs e)
      {
      }

      private void OnValueChanged(EventArgs e)
      {
      }
      private void OnDefaultValueChanged(EventArgs e)
      {
      }
      private void OnValueResetting(CancelEventArgs e)
      {
      }
      private void OnValueResetted(EventArgs e)
      {
      }
      private void OnCustomProviderChanging(CancelEventArgs e)
      {
      }

      private void OnCustomProviderChanged(EventArgs e)
      {
      }
      private void OnBehaviourProviderChanging(CancelEventArgs e)
      {
      }
      private void OnBehaviourProviderChanged(EventArgs e)
      {
      }

      private void OnLoading(LoadCancelEventArgs e)
      {
      }
      private void OnLoaded(LoadEventArgs e)
      {
      }

      private void OnSaving(SaveCancelEventArgs e)
      {
      }

      private void OnSaved(SaveEventArgs e)
      {
      }
      private void OnDisposing(EventArgs e)
      {
      }

      private void OnDisposed(EventArgs e)
      {
      }
      /// <summary>
      /// Internal, so only this assembly can ask for the valueOnly form of comparison.
      /// </summary>
      internal bool GetEquals(object obj, bool valueOnly)
      {
         bool e = default;
         return e;
      }
      public bool IsDisposed
      {
         get
         {
            return default(bool);
         }
      }
      public ResourceType Type
      {
         get
         {
            return default(ResourceType);
         }
      }
      /// <summary>
      /// Name is a settable string, while the name field is typed Identifier, which the read-only
      /// Id also returns; NameChanged is the matching event.
      /// </summary>
      public string Name
      {
         get
         {
            return null;
         }
         set
         {
         }
      }
      public Identifier Id
      {
         get
         {
            return default(Identifier);
         }
      }

      public bool IsUnknownCustomResource
      {
         get
         {
            return default(bool);
         }
      }
      public bool IsSerializableResource
      {
         get
         {
            return default(bool);
         }
      }
      public bool DontSaveDefaultValueFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      public bool HiddenFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      public bool ReadOnlyFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      /// <summary>
      /// Settable, but unlike the three flags above it, it has no Changed event.
      /// </summary>
      public bool IgnoreReadOnlyCommandFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }

      /// <summary>
      /// Get-only, so callers can read this flag but cannot set it.
      /// </summary>
      public bool SuccessFlag
      {
         get
         {
            return default(bool);
         }
      }

      public bool IsArray
      {
         get
         {
            return default(bool);
         }
      }
      public object Value
      {
         get
         {
            return null;
         }
         set
         {
         }
      }
      public object DefaultValue
      {
         get
         {
            return null;
         }
         set
         {
         }
      }
      public object ValueFrame
      {
         get
         {
            return null;
         }
      }
      public object DefaultValueFrame
      {
         get
         {
            return null;
         }
      }
      public CustomResourceProvider CustomProvider
      {
         get
         {
            return null;
         }
         set
         {
         }
      }
      public ResourceBehaviourProvider BehaviourProvider
      {
         get
         {
            return null;
         }
         set
         {
         }
      }
      public uint Length
      {
         get
         {
            return default(uint);
         }
      }
      /// <summary>
      /// Get-only: callers reach the indexer object but cannot swap it for another one.
      /// </summary>
      public ResourceValueIndexer ValueIndexer
      {
         get
         {
            return null;
         }
      }
      public ResourceValueIndexer DefaultValueIndexer
      {
         get
         {
            return null;
         }
      }

      public event EventHandler NameChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler DontSaveDefaultValueFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler HiddenFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler ReadOnlyFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler ValueChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event CancelEventHandler ValueResetting
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler ValueResetted
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler DefaultValueChanged
      {
         add
         {
         }
         remove
         {
         }
      }

      public event CancelEventHandler CustomProviderChanging
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler CustomProviderChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event CancelEventHandler BehaviourProviderChanging
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler BehaviourProviderChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event LoadCancelEventHandler Loading
      {
         add
         {
         }
         remove
         {
         }
      }
      public event LoadEventHandler Loaded
      {
         add
         {
         }
         remove
         {
         }
      }
      public event SaveCancelEventHandler Saving
      {
         add
         {
         }
         remove
         {
         }
      }
      public event SaveEventHandler Saved
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler Disposing
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler Disposed
      {
         add
         {
         }
         remove
         {
         }
      }
      /// <summary>
      /// Two flag-reset methods, separate from Reset, which takes no arguments.
      /// </summary>
      public void ResetFlags()
      {
      }
      public void ResetCommandFlags()
      {
      }
      public bool IsSameType(object customObject)
      {
         bool e = default;
         return e;
      }
      /// <summary>
      /// This overload takes the don't-save-default choice per call, as a parameter separate from
      /// the DontSaveDefaultValueFlag property.
      /// </summary>
      public void Save(BinaryWriter writer, bool DontSaveDefaultValue)
      {
      }

      public void UseIndividualCustomProvider(bool copyEvents)
      {
      }
      public void UseIndividualCustomProvider()
      {
      }

      public void UseIndividualBehaviourProvider(bool copyEvents)
      {
      }

      public void UseIndividualBehaviourProvider()
      {
      }
      public bool HasUnknownCustomInfo(bool emptyOnly)
      {
         bool e = default;
         return e;
      }

      /// <summary>
      /// The Stream overloads sit beside the BinaryWriter and BinaryReader ones; Save and Load have
      /// to keep the same layout so a saved resource loads back.
      /// </summary>
      public void Save(Stream stream)
      {
      }

      public void Load(Stream stream)
      {
      }
      /// <summary>
      /// Static, so it can classify a value without a Resource instance.
      /// </summary>
      public static ResourceType GetResourceType(object value)
      {
         ResourceType e = default;
         return e;
      }

      public override string ToString()
      {
         return null;
      }
      /// <summary>
      /// Equals and GetHashCode are overridden together; resources that Equals treats as equal must
      /// give the same hash code, or dictionary and hash-set lookups miss them.
      /// </summary>
      public override bool Equals(object obj)
      {
         bool e = default;
         return e;
      }

      public override int GetHashCode()
      {
         int e = default;
         return e;
      }

      public bool ValueEquals(IValueComparable obj)
      {
         bool e = default;
         return e;
      }
      public void Save(BinaryWriter writer)
      {
      }
      public void Load(BinaryReader reader)
      {
      }
      public void Reset()
      {
      }
      public object Get()
      {
         object e = default;
         return e;
      }

      public void Set(object value)
      {
      }
      /// <summary>
      /// Clone comes from ICloneable, whose contract leaves shallow or deep copying to the
      /// implementer; DeepClone is offered as a separate member.
      /// </summary>
      public object Clone()
      {
         object e = default;
         return e;
      }
      public object DeepClone()
      {
         object e = default;
         return e;
      }
      /// <summary>
      /// Because the class implements IDisposable, a using statement can call Dispose.
      /// </summary>
      public void Dispose()
      {
      }
      /// <summary>
      /// SetupEvents takes another IManagedEvents object, the same interface this class implements.
      /// </summary>
      public void SetupEvents(IManagedEvents obj)
      {
      }

      public void ClearEvents()
      {
      }
   }
}
