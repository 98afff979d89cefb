/*
 * Holds one named metadata value together with a newest-first history of its earlier values, with
 * reads and writes gated by an info provider. The provider comes from the container passed to the
 * constructor or falls back to a default one. Each change through Value snapshots the old value
 * into the history, trims the history to the provider's limit, and then raises the change events.
 * BlockEvents suppresses those events for the length of an action.
 */
namespace Ralsavel.Shell.Metadata {
	using System;
	
	using System.Collections.Generic;
	using Ralsavel;

	using System.Runtime.Serialization;
	using System.Collections.ObjectModel;
	using Shared.Rules;

	[Serializable]
    public class MetadataItem : IMetadataItem, IMetadataInfoContainer, IMetadataValue {
        /// <summary>
        /// Only oldValuesCollection and these two fields are serialized; the provider and the
        /// read-only view are rebuilt after deserialization.
        /// </summary>
        private readonly string name;
        private object value;

        [NonSerialized]
        private IMetadataInfoProvider infoProvider;

        [NonSerialized]
        private ReadOnlyCollection<MetadataValue> oldValues;

        private readonly List<MetadataValue> oldValuesCollection = new List<MetadataValue>();

        public MetadataItem(string name, object value, IMetadataInfoContainer infoContainer) {
            if(object.ReferenceEquals(value, null)) {
                throw new ArgumentNullException("value");
            }

            MetadataRules.ValidateName(name);

            IMetadataInfoProvider parent = infoContainer == null ? null : infoContainer.GetInfoProvider();
            initByDefault(parent);
            this.name = name;
            BlockEventsMode = false;

            // Goes through setValue rather than the Value setter, so no access check, history
            // entry or event happens for the initial value.
            setValue(value);
        }

        private void initByDefault(IMetadataInfoProvider infoProvider = null) {
            this.infoProvider = infoProvider ?? new DefaultMetadataInfoProvider();
            oldValues = new ReadOnlyCollection<MetadataValue>(oldValuesCollection);
        }

        [OnDeserialized]
        private void onDeserialized(StreamingContext context) {
            // The parent provider is not serialized, so a deserialized item always ends up with a
            // default provider.
            initByDefault();
        }

        /// <summary>Invariant method for the class MetadataItem.</summary>
        private void ObjectInvariant() {
        }

        public void ClearValueHistory() {
            CheckWriteAccess();
            oldValuesCollection.Clear();
        }

        private void checkReadAccess() {
            if (!infoProvider.IsReadPossible()) {
                throw new MetadataAccessException("MetadataItemForbiddenReadAccess");
            }
        }

        private void checkWriteAccess() {
            if (!infoProvider.IsWritePossible()) {
                throw new MetadataAccessException("MetadataItemForbiddenWriteAccess");
            }
        }

        /// <summary>Prohibits ValueChanged and ValueProcessed events while the action runs.</summary>
        public void BlockEvents(MetadataItemBlockAction action) {
            if(object.ReferenceEquals(action, null)) {
                throw new ArgumentNullException("action");
            }

            BlockEventsMode = true;
            // The finally resets the flag even when the action throws, so events are not left
            // blocked.
            try {
                action.Invoke();
            } finally {
                BlockEventsMode = false;
            }
        }

        protected bool BlockEventsMode { get; private set; }

        protected void CheckReadAccess() {
            checkReadAccess();
        }
        protected void CheckWriteAccess() {
            checkWriteAccess();
        }
        protected void CheckReadWriteAccess() {
            checkReadAccess();
            checkWriteAccess();
        }

        /// <summary>Returns the limit of the values count.</summary>
        public int GetValuesLimit() {
            return infoProvider.ValuesLimit;
        }

        /// <summary>Limits the count of value history records to the specified limit.</summary>
        /// <param name="valuesLimit">Specifies the maximum values count including old values and current value.</param>
        /// <returns>Returns the count of value history records that have been removed.</returns>
        public int LimitValues(int valuesLimit) {
            // A limit of -1 or 0 means no limit: nothing is removed.
            if(valuesLimit == -1 || valuesLimit == 0) {
                return 0;
            }
            if(valuesLimit <= 0) {
                throw new ArgumentOutOfRangeException("valuesLimit");
            }

            int numberOfValuesDeleted;

            // A limit of 1 counts only the current value, so the whole history is dropped.
            if(valuesLimit == 1) {
                numberOfValuesDeleted = oldValuesCollection.Count;
                if(numberOfValuesDeleted > 0) {
                    oldValuesCollection.Clear();
                }
                return numberOfValuesDeleted;
            }

            int oldValuesCount = oldValuesCollection.Count;
            // The current value takes one slot of the limit. For example, with limit 3 and 4 old
            // values, extraCount is 2 and RemoveRange(2, 2) drops the two oldest entries at the
            // tail, keeping 2 old values plus the current one.
            int extraCount = oldValuesCount - valuesLimit + 1;
            if(extraCount > 0) {
                oldValuesCollection.RemoveRange(oldValuesCount - extraCount, extraCount);
            }
            if(extraCount <= 0) {
                return 0;
            }
            return extraCount;
        }

        public object Value {
            get {
                checkReadAccess();
                return value;
            }
            set {
                if(object.ReferenceEquals(value, null)) {
                    throw new ArgumentNullException("Value");
                }
                checkWriteAccess();
                // Change detection uses reference identity, so an equal but distinct object still
                // counts as a change and is recorded.
                if(!object.ReferenceEquals(this.value, value)) {
                    var valuesLimit = GetValuesLimit();
                    if(valuesLimit != 1) {
                        var oldValue = MetadataValue.Create(this);
                        oldValuesCollection.Insert(0, oldValue);
                    }

                    LimitValues(valuesLimit);

                    setValue(value);
                    OnValueChanged();
                }
                
                // Raised on every successful set, even when the value is unchanged, unless events
                // are blocked.
                OnValueProcessed();
            }
        }

        private void setValue(object value) {
            this.value = value;
        }

        public event EventHandler ValueChanged;

        public event EventHandler ValueProcessed;
        
        public int LimitValues() {
            return LimitValues(GetValuesLimit());
        }

        protected virtual void OnValueChanged() {
            if(ValueChanged != null && !BlockEventsMode) {
                ValueChanged(this, EventArgs.Empty);
            }
        }

        protected virtual void OnValueProcessed() {
            if(ValueProcessed != null && !BlockEventsMode) {
                ValueProcessed(this, EventArgs.Empty);
            }
        }

        public ReadOnlyCollection<MetadataValue> OldValues {
            get {
                checkReadAccess();
                return oldValues;
            }
        }
        
        public string Name {
            get {
                CheckReadAccess();
                return name;
            }
        }

        public IMetadataInfoProvider GetInfoProvider() {
            return infoProvider;
        }
    }
}
