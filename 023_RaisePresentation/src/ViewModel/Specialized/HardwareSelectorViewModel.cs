using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using Raise.Presentation.Localization;
using Raise.Presentation.Resources;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Wraps an ItemSelectorViewModel of hardware entries and relays its selection and properties
    /// under hardware-specific names.
    /// </summary>
    public class HardwareSelectorViewModel : ViewModelBase, ILocalizable {
        /// <summary>
        /// Names of the inner selector's properties, used to match its PropertyChanged
        /// notifications and forward them.
        /// </summary>
        private const string propItemSelector_SelectedItem = "SelectedItem";
        private const string propItemSelector_SelectedIndex = "SelectedIndex";
        private const string propItemSelector_Items = "Items";
        private const string propItemSelector_IsReadOnly = "IsReadOnly";

        private const string propLabelText = "LabelText";

        private const string propHardwareName = "HardwareName";
        private const string propHardwareDescription = "HardwareDescription";
        private const string propHardwareNameMinWidth = "HardwareNameMinWidth";

        private readonly ItemSelectorViewModel<IHardwareSettingViewModel> itemSelector;

        private string hardwareName;
        private string hardwareDescription;
        private int hardwareNameMinWidth;

        private EventHandler hardwareSelectionChanged;

        public HardwareSelectorViewModel() {}

        /// <summary>
        /// The flag separates a real selection change from a refresh that is caused only by a
        /// language change.
        /// </summary>
        private void OnSelectionChanged(bool localizationUpdateMode) {}

        private void itemSelector_PropertyChanged(object sender, PropertyChangedEventArgs e) {}

        private void itemSelector_SelectionChanged(object sender, EventArgs e) {}

        #region Properties

        /// <summary>
        /// <para>Returns or sets the label text of this setting.</para>
        /// <para>Returns the current label text of this setting.</para>
        /// <para>Sets the label text of this setting.</para>
        /// </summary>
        /// <value>The label text of this setting.</value>
        public string LabelText {
            get;
            set;
        }

        /// <summary>
        /// Returns an overridden string to use as a visual representation instead of the default one.
        /// </summary>
        /// <value>The string to show instead of the real <see cref="ViewModelBase.DisplayName"/>of the view model.</value>
        public override string DisplayName {
            get {
                string result = base.DisplayName;
                return result;
            }
            protected set {
            }
        }

        /// <summary>
        /// <para>Returns or sets the actual name of the currently selected hardware.</para>
        /// <para>Returns the actual name of the currently selected hardware.</para>
        /// <para>Sets the actual name of the currently selected hardware.</para>
        /// </summary>
        /// <value>The actual name of the currently selected hardware.</value>
        public string HardwareName {
            get {
                string result = this.hardwareName;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// <para>Returns or sets the actual descriptoon of the hardware.</para>
        /// <para>Returns the actual description of the currently selected hardware.</para>
        /// <para>Sets the actual description of the currently selected hardware.</para>
        /// </summary>
        /// <value>The actual description of the hardware.</value>
        public string HardwareDescription {
            get {
                string result = this.hardwareDescription;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// <para>Returns or sets the <see cref="HardwareName"/>'s minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// <para>Returns the current <see cref="HardwareName"/>'s minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// <para>Sets the <see cref="SettingBoxBaseViewModel.LabelMinWidth">label's</see> minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// </summary>
        /// <value>The <see cref="HardwareName"/>'s minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</value>
        public int HardwareNameMinWidth {
            get {
                int result = this.hardwareNameMinWidth;
                return result;
            }
            set {
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// <para>Notifies subscribers when the value of the <see cref="SelectedHardware"/> or <see cref="SelectedHardwareIndex"/> property has been changed.</para>
        /// <para>Adds or removes an event handler. The handler will be fired when the value of the <see cref="SelectedHardware"/> or <see cref="SelectedHardwareIndex"/> property has been changed.</para>
        /// </summary>
        public event EventHandler HardwareSelectionChanged {
            add {
            }
            remove {
            }
        }

        /// <summary>
        /// Raises the <see cref="HardwareSelectionChanged"/> event.
        /// </summary>
        protected virtual void OnHardwareSelectionChanged() {}

        #endregion

        #region Item Selector Relay Members

        /// <summary>
        /// <para>Returns or sets a boolean value indicating whether this setting is read-only.</para>
        /// <para>Returns the boolean value indicating whether this setting is read-only.</para>
        /// <para>Sets a boolean value indicating whether this setting is read-only.</para>
        /// </summary>
        /// <value><see langword="true"/> if this setting is read-only; otherwise <see langword="false"/>.</value>
        public bool IsEnabled {
            // The enabled state is the inverse of the selector's read-only flag, and no separate
            // field stores it.
            get { return !this.itemSelector.IsReadOnly; }
            set { this.itemSelector.IsReadOnly = !value; }
        }

        /// <summary>
        /// <para>Returns or sets the zero-based index of the hardware item to select in a <see cref="HardwareSelector">hardware selector</see>.</para>
        /// <para>Returns the zero-based index of the currently selected hardware item in a <see cref="HardwareSelector">hardware selector</see>.</para>
        /// <para>Sets the zero-based index of the hardware item to select in a <see cref="HardwareSelector">hardware selector</see>.</para>
        /// </summary>
        /// <value>The zero-based index of the currently selected hardware item in a <see cref="HardwareSelector">hardware selector</see>. The default is -1.</value>
        public int SelectedHardwareIndex {
            // Returns UnknownIndex (-1) when there is no hardware; the selector's preconditions
            // apply to the setter.
            get {
                int result = this.itemSelector.SelectedIndex;
                return result;
            }
            set {
                this.itemSelector.SelectedIndex = value;
            }
        }

        /// <summary>
        /// <para>Returns or sets the currently selected hardware item of the <see cref="HardwareSelector"/>.</para>
        /// <para>Returns the currently selected hardware item of the <see cref="HardwareSelector"/>.</para>
        /// <para>Sets the currently selected hardware item of the <see cref="HardwareSelector"/>.</para>
        /// </summary>
        /// <value>The currently selected hardware item of the <see cref="HardwareSelector"/>.</value>
        public IHardwareSettingViewModel SelectedHardware {
            get {
                IHardwareSettingViewModel result = this.itemSelector.SelectedItem;
                return result;
            }
            set {
                // Null is accepted only while the list is empty; otherwise the item must already
                // be in HardwareItems.
                this.itemSelector.SelectedItem = value;
            }
        }

        /// <summary>
        /// <para>Returns or sets a bindable <see cref="ObservableCollection{T}">collection</see> of available hardware items.</para>
        /// <para>Returns a bindable <see cref="ObservableCollection{T}">collection</see> of available hardware items.</para>
        /// <para>Sets a bindable <see cref="ObservableCollection{T}">collection</see> of available hardware items.</para>
        /// </summary>
        /// <value>A bindable <see cref="ObservableCollection{T}">collection</see> of available hardware items.</value>
        public ObservableCollection<IHardwareSettingViewModel> HardwareItems {
            get {
                ObservableCollection<IHardwareSettingViewModel> result = this.itemSelector.Items;
                return result;
            }
            set {
                this.itemSelector.Items = value;
            }
        }

        #endregion

        /// <summary>
        /// Sorts hardware items by their name in case-sensitive ordering.
        /// </summary>
        public void SortHardwareItems() {
            // A new collection replaces the old one, so bindings to the previous instance stop
            // seeing changes. OrderBy is stable, so items with equal names keep their relative
            // order, and string ordering there depends on the current culture.
            this.itemSelector.Items = new ObservableCollection<IHardwareSettingViewModel>(this.itemSelector.Items.OrderBy(item => item.Name));
        }

        #region ILocalizable Members

        /// <summary>
        /// Occurs after updating localization <see cref="LocalizationManager"/> and is used by our framework bindings to update views.
        /// </summary>
        public void UpdateLocalization() {
        }

        #endregion
    }
}
