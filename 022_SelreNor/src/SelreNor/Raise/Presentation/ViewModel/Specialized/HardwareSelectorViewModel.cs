/*
 * Wraps a generic item selector of hardware setting view models and re-exposes its items,
 * selection and read-only flag under hardware-named properties, translating the selector's change
 * notifications to those names. When the selection changes, it copies the chosen hardware's name
 * and description into its own bindable properties, marks that hardware as default and raises
 * HardwareSelectionChanged. UpdateLocalization re-sorts the items by name, keeping the current
 * selection, and refreshes name and description while a flag suppresses the default marking and
 * the outward event. The label text is simply the display name.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using SelreNor.Raise.Presentation.Localization;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized {
    public class HardwareSelectorViewModel : ViewModelBase, ILocalizable {

        #region ViewModel properties and fields

        private const string propItemSelector_SelectedItem = "SelectedItem";
        private const string propItemSelector_SelectedIndex = "SelectedIndex";
        private const string propItemSelector_Items = "Items";
        private const string propItemSelector_IsReadOnly = "IsReadOnly";
        private const string propLabelText = "LabelText";
        private const string propHardwareName = "HardwareName";
        private const string propHardwareDescription = "HardwareDescription";
        private const string propHardwareNameMinWidth = "HardwareNameMinWidth";

        // Data
        private readonly ItemSelectorViewModel<IHardwareSettingViewModel> itemSelector = new ItemSelectorViewModel<IHardwareSettingViewModel>();
        private string hardwareName;
        private string hardwareDescription;
        private int hardwareNameMinWidth;
        private bool localizationUpdating;

        #endregion

        public HardwareSelectorViewModel() {

            itemSelector.PropertyChanged += new PropertyChangedEventHandler(itemSelector_PropertyChanged);
            itemSelector.SelectionChanged += new EventHandler(itemSelector_SelectionChanged);
        }

        /// <summary>
        /// With localizationUpdateMode true only the shown text is refreshed: SetAsDefaultHardware
        /// and HardwareSelectionChanged are skipped; a null selection clears both name and
        /// description.
        /// </summary>
        private void OnSelectionChanged(bool localizationUpdateMode) {
            IHardwareSettingViewModel hardware = itemSelector.SelectedItem;
            if(hardware != null) {
                HardwareName = hardware.Name;
                HardwareDescription = hardware.Description;

                if(!localizationUpdateMode) {
                    hardware.SetAsDefaultHardware();
                }
            } else {
                HardwareName = null;
                HardwareDescription = null;
            }

            if(!localizationUpdateMode) {
                OnHardwareSelectionChanged();
            }
        }

        private void itemSelector_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            var propName = e.PropertyName;
            // Maps the selector's property names onto this class's names, for example "IsReadOnly"
            // becomes "IsEnabled" (whose value is inverted), while any other name is ignored.
            var propertyToNotify = ((propName == propItemSelector_SelectedIndex) ? "SelectedHardwareIndex" :
                                   ((propName == propItemSelector_SelectedItem) ? "SelectedHardware" :
                                   ((propName == propItemSelector_Items) ? "HardwareItems" :
                                   ((propName == propItemSelector_IsReadOnly) ? "IsEnabled" : null))));
            if(propertyToNotify != null) {
                OnPropertyChanged(propertyToNotify);
            }
        }

        private void itemSelector_SelectionChanged(object sender, EventArgs e) {
            // The flag is true only while UpdateLocalization is sorting, so selection changes
            // caused by that re-sort neither mark a default hardware nor raise
            // HardwareSelectionChanged.
            bool localizationUpdateMode = localizationUpdating;
            OnSelectionChanged(localizationUpdateMode);
        }

        #region Properties

        public string LabelText {
            get { return DisplayName; }
            set { DisplayName = value; }
        }

        /// <summary>
        /// Also notifies LabelText, since LabelText reads DisplayName; assigning an equal value
        /// raises nothing.
        /// </summary>
        override public string DisplayName {
            get { return base.DisplayName; }
            protected set {
                if(base.DisplayName != value) {
                    base.DisplayName = value;
                    OnPropertyChanged(propLabelText);
                }
            }
        }

        public string HardwareName {
            get { return hardwareName; }
            set { SetProperty(ref hardwareName, value, propHardwareName); }
        }

        public string HardwareDescription {
            get { return hardwareDescription; }
            set { SetProperty(ref hardwareDescription, value, propHardwareDescription); }
        }

        public int HardwareNameMinWidth {
            get { return hardwareNameMinWidth; }
            set { SetProperty(ref hardwareNameMinWidth, value, propHardwareNameMinWidth); }
        }

        #endregion

        #region Events

        private EventHandler _evHardwareSelectionChanged;
        public event EventHandler HardwareSelectionChanged {
            // Handlers are kept in the private delegate field, which OnHardwareSelectionChanged
            // passes to OnEvent.
            add { _evHardwareSelectionChanged += value; }
            remove { _evHardwareSelectionChanged -= value; }
        }

        protected virtual void OnHardwareSelectionChanged() {
            OnEvent(_evHardwareSelectionChanged);
        }

        #endregion

        #region Item selector properties

        /// <summary>
        /// Inverse of the selector's read-only flag: setting IsEnabled to false sets IsReadOnly to
        /// true.
        /// </summary>
        public bool IsEnabled {
            get { return !itemSelector.IsReadOnly; }
            set { itemSelector.IsReadOnly = !value; }
        }

        public int SelectedHardwareIndex {
            get { return itemSelector.SelectedIndex; }
            set { itemSelector.SelectedIndex = value; }
        }

        public IHardwareSettingViewModel SelectedHardware {
            get { return itemSelector.SelectedItem; }
            set { itemSelector.SelectedItem = value; }
        }

        public ObservableCollection<IHardwareSettingViewModel> HardwareItems {
            get { return itemSelector.Items; }
            set { itemSelector.Items = value; }
        }

        #endregion

        /// <summary>
        /// Replaces the collection with a new one ordered by Name and then reselects the item that
        /// was selected before; an empty collection is left untouched.
        /// </summary>
        public void SortHardwareItems() {
            if(HardwareItems.Count > 0) {
                IHardwareSettingViewModel curSelection = SelectedHardware;

                // Save changed state
                var isReadOnly = itemSelector.IsReadOnly;
                // The read-only flag is cleared for the duration so the items and selection can be
                // reassigned, and the finally block restores it even if sorting throws.
                itemSelector.IsReadOnly = false;

                try {
                    // OrderBy is stable, so items with equal names keep their previous relative
                    // order.
                    HardwareItems = new ObservableCollection<IHardwareSettingViewModel>(from item in HardwareItems orderby item.Name select item);
                    if(curSelection != null) {
                        SelectedHardware = curSelection;
                    }
                } finally {
                    // Restore changed state
                    itemSelector.IsReadOnly = isReadOnly;
                }
            }
        }

        #region ILocalizable Members

        /// <summary>
        /// Sorting runs with the flag set so any selection events it causes are handled in
        /// localization mode; the explicit call afterwards refreshes name and description even when
        /// the selection did not change.
        /// </summary>
        public void UpdateLocalization() {
            localizationUpdating = true;
            try {
                SortHardwareItems();
            } finally {
                localizationUpdating = false;
            }

            bool localizationUpdateMode = true;
            OnSelectionChanged(localizationUpdateMode);
        }

        #endregion
    }
}
