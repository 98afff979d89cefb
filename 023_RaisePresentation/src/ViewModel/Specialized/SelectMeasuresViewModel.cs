/*
 * Presents three unit pickers, for distance, time and angle, as one view model. Each kind has its
 * own ItemSelectorViewModel of DoubleMeasureViewModel items, created along with the object. Each
 * is exposed as a Selected…Measure property plus an ObservableCollection of choices whose setter
 * is private. Each selector has its own handlers for selection and property changes, next to a
 * shared onSelectorPropertyChanged routine. String constants name the selector-side and
 * view-model-side properties. The chosen units are read through SelectedMeasures as an
 * ISettingMeasures, while the labels, IsEnabled and SelectorsMinWidth shape the display.
 */
using System;
using System.Diagnostics.Contracts;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Raise.Presentation.Rules;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
    public class SelectMeasuresViewModel : ViewModelBase
    {
        /// <summary>
        /// The measures in use must be non-null; a null fails the contract with
        /// ArgumentNullException.
        /// </summary>
        public SelectMeasuresViewModel(ISettingMeasures usingMeasures)
        {
            Contract.Requires<ArgumentNullException>(usingMeasures != null);
        }

        #region properties

        /// <summary>
        /// Callers see only the ISettingMeasures interface and have no setter, while the backing
        /// field holds the concrete sealed SettingMeasures.
        /// </summary>
        public ISettingMeasures SelectedMeasures
        {
            get
            {
                return default(ISettingMeasures);
            }
        }

        /// <summary>
        /// Отвечает на вопрос "можно ли вводить единицы измерений?"
        /// </summary>
        public bool IsEnabled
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
        /// Минимальная ширина селекторов единиц измерений. Используется для выравнивания
        /// нескольких селекторов.
        /// </summary>
        public int SelectorsMinWidth
        {
            get
            {
                return default(int);
            }
            set
            {
            }
        }

        #region field labels

        /// <summary>
        /// Расстояние.
        /// </summary>
        public string DistanceMeasureLabel
        {
            get
            {
                return default(string);
            }
            set
            {
            }
        }

        /// <summary>
        /// Время.
        /// </summary>
        public string TimeMeasureLabel
        {
            get
            {
                return default(string);
            }
            set
            {
            }
        }

        /// <summary>
        /// Угол.
        /// </summary>
        public string AngleMeasureLabel
        {
            get
            {
                return default(string);
            }
            set
            {
            }
        }

        #endregion field labels

        #region distance

        /// <summary>
        /// Its signature matches EventHandler (object, EventArgs), as needed to subscribe it to a
        /// selection-changed event of that delegate type.
        /// </summary>
        private void distanceMeasureSelector_SelectionChanged(
            object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Вызывается при изменении единицы измерения.
        /// </summary>
        public event EventHandler MeasureSelectionChanged;

        /// <summary>
        /// Protected and virtual, so a derived class can override how MeasureSelectionChanged is
        /// raised.
        /// </summary>
        protected virtual void OnMeasureSelectionChanged()
        {
        }

        /// <summary>
        /// Выбранная единицы измерения расстояния.
        /// </summary>
        public DoubleMeasureViewModel<IDistanceMeasure> SelectedDistanceMeasure
        {
            get
            {
                return default(DoubleMeasureViewModel<IDistanceMeasure>);
            }
            set
            {
            }
        }

        /// <summary>
        /// Единицы измерения расстояния.
        /// </summary>
        public ObservableCollection<DoubleMeasureViewModel<IDistanceMeasure>> DistanceMeasures
        {
            get
            {
                return default(ObservableCollection<DoubleMeasureViewModel<IDistanceMeasure>>);
            }
            // Only this class can replace the collection. Because ObservableCollection is mutable,
            // holders of the reference can still change its contents.
            private set
            {
            }
        }

        #endregion distance

        #region time

        /// <summary>
        /// Time counterpart of the distance selection handler, with the same
        /// EventHandler-compatible signature.
        /// </summary>
        private void timeMeasureSelector_SelectionChanged(
            object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Выбранная единица измерения времени.
        /// </summary>
        public DoubleMeasureViewModel<ITimeMeasure> SelectedTimeMeasure
        {
            get
            {
                return default(DoubleMeasureViewModel<ITimeMeasure>);
            }
            set
            {
            }
        }

        /// <summary>
        /// Единицы измерения времени.
        /// </summary>
        public ObservableCollection<DoubleMeasureViewModel<ITimeMeasure>> TimeMeasures
        {
            get
            {
                return default(ObservableCollection<DoubleMeasureViewModel<ITimeMeasure>>);
            }
            private set
            {
            }
        }

        #endregion time

        #region angle

        /// <summary>
        /// Angle counterpart of the distance selection handler.
        /// </summary>
        private void angleMeasureSelector_SelectionChanged(
            object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Выбранная единица измерения угла.
        /// </summary>
        public DoubleMeasureViewModel<IAngleMeasure> SelectedAngleMeasure
        {
            get
            {
                return default(DoubleMeasureViewModel<IAngleMeasure>);
            }
            set
            {
            }
        }

        /// <summary>
        /// Единицы измерения угла.
        /// </summary>
        public ObservableCollection<DoubleMeasureViewModel<IAngleMeasure>> AngleMeasures
        {
            get
            {
                return default(ObservableCollection<DoubleMeasureViewModel<IAngleMeasure>>);
            }
            private set
            {
            }
        }

        #endregion angle

        #endregion properties

        #region property changed

        /// <summary>
        /// Takes the name of the property that changed, plus the names of the selected-item, items
        /// and is-enabled properties. Only selectedItemPropertyName and itemsPropertyName must be
        /// non-null. The contract allows null for propertyName and isEnabledPropertyName.
        /// </summary>
        private void onSelectorPropertyChanged(
            string propertyName,
            string selectedItemPropertyName,
            string itemsPropertyName,
            string isEnabledPropertyName)
        {
            Contract.Requires(selectedItemPropertyName != null);
            Contract.Requires(itemsPropertyName != null);
        }

        /// <summary>
        /// PropertyChangedEventArgs carries the name of the changed property as a string, which can
        /// be compared with the constants below.
        /// </summary>
        private void distanceMeasureSelector_PropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
        }

        private void timeMeasureSelector_PropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
        }

        private void angleMeasureSelector_PropertyChanged(
            object sender, PropertyChangedEventArgs e)
        {
        }

        #endregion property changed

        #region fields

        /// <summary>
        /// Selector-side property names kept as string literals rather than nameof. A rename of the
        /// target property is therefore not followed by the compiler.
        /// </summary>
        private const string propItemSelector_SelectedItem = "SelectedItem";
        private const string propItemSelector_Items = "Items";
        private const string propItemSelector_IsReadOnly = "IsReadOnly";
        /// <summary>
        /// Equals the name of this class's own IsEnabled property.
        /// </summary>
        private const string propIsEnabled = "IsEnabled";

        /// <summary>
        /// View-model-side names, each equal to a property declared above in this class, grouped by
        /// measure kind.
        /// </summary>
        private const string propSelectedDistanceMeasure = "SelectedDistanceMeasure";
        private const string propDistanceMeasures = "DistanceMeasures";

        private const string propSelectedTimeMeasure = "SelectedTimeMeasure";
        private const string propTimeMeasures = "TimeMeasures";

        private const string propSelectedAngleMeasure = "SelectedAngleMeasure";
        private const string propAngleMeasures = "AngleMeasures";

        /// <summary>
        /// Concrete object behind SelectedMeasures. It is readonly, so the reference is fixed after
        /// construction, though its unit properties stay settable.
        /// </summary>
        private readonly SettingMeasures selectedMeasures;

        /// <summary>
        /// Created by a field initializer, so each selector exists before any constructor body
        /// runs. Being readonly, it is never replaced afterwards.
        /// </summary>
        private readonly ItemSelectorViewModel<DoubleMeasureViewModel<IDistanceMeasure>>
            distanceMeasureSelector =
                new ItemSelectorViewModel<DoubleMeasureViewModel<IDistanceMeasure>>();

        private readonly ItemSelectorViewModel<DoubleMeasureViewModel<ITimeMeasure>>
            timeMeasureSelector =
                new ItemSelectorViewModel<DoubleMeasureViewModel<ITimeMeasure>>();

        private readonly ItemSelectorViewModel<DoubleMeasureViewModel<IAngleMeasure>>
            angleMeasureSelector =
                new ItemSelectorViewModel<DoubleMeasureViewModel<IAngleMeasure>>();

        /// <summary>
        /// Backing field for SelectorsMinWidth; it starts at 0.
        /// </summary>
        private int selectorsMinWidth;

        /// <summary>
        /// Backing fields for the three labels; each is null until assigned.
        /// </summary>
        private string distanceMeasureLabel;
        private string timeMeasureLabel;
        private string angleMeasureLabel;

        #endregion fields

        /// <summary>
        /// Public, parameterless and without a return value; nothing in its signature ties it to a
        /// particular measure kind.
        /// </summary>
        public void SetDefaults()
        {
        }
    }
}
