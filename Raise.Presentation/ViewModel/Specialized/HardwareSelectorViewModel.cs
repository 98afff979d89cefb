using Raise.Presentation.Localization;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Each factory rejects a null settings object and any value the measure type's ValueIsValid
    /// refuses before it builds the result.
    /// </summary>
    public static class SettingMeasuresExtensions
    {
        /// <summary>
        /// Возвращает новое расстояние с указанным значением и метрикой, из которых в конфигурации используется метрика расстояний.
        /// </summary>
        /// <param name="usingMeasures">Конфигурационные настройки, в которых следует посмотреть, какая метрика расстояний используется.
        /// Не может быть пустой ссылкой (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</param>
        /// <param name="measureValue">Значение измерения в используемой метрике измерения расстояний.</param>
        /// <returns>Экземпляр класса <see cref="Measures.Distance"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="usingMeasures"/> является пустой ссылкой
        /// (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="measureValue"/> является бесконечностью.</exception>
        public static Measures.Distance GetDistance(
            this ISettingMeasures usingMeasures, double measureValue)
        {
            if (usingMeasures == null)
            {
                throw new ArgumentNullException(nameof(usingMeasures));
            }

            else if (!Measures.Distance.ValueIsValid(measureValue))
            {
                // The accepted range is decided by Measures.Distance.ValueIsValid, not by this
                // method.
                throw new ArgumentOutOfRangeException(
                    nameof(measureValue), "Distance is infinity.");
            }

            // Marks the if-throw checks above as preconditions for the Code Contracts tools, so
            // only such checks may come before it.
            Contract.EndContractBlock();

            // This is reached only with a value ValueIsValid accepted, and the unit is the
            // configured DistanceMeasure.
            Measures.Distance result = new Measures.Distance(
                measureValue, usingMeasures.DistanceMeasure);

            return result;
        }

        /// <summary>
        /// Возвращает новый угол с указанным значением и метрикой, из которых в конфигурации используется метрика углов.
        /// </summary>
        /// <param name="usingMeasures">Конфигурационные настройки, в которых следует посмотреть, какая метрика углов используется.
        /// Не может быть пустой ссылкой (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</param>
        /// <param name="measureValue">Значение измерения в используемой метрике измерения углов.</param>
        /// <returns>Экземпляр класса <see cref="Measures.Angle"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="usingMeasures"/> является пустой ссылкой
        /// (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="measureValue"/> является бесконечностью.</exception>
        public static Measures.Angle GetAngle(
            this ISettingMeasures usingMeasures, double measureValue)
        {
            if (usingMeasures == null)
            {
                throw new ArgumentNullException(nameof(usingMeasures));
            }

            else if (!Measures.Angle.ValueIsValid(measureValue))
            {
                // The same rule as for distances applies, with Measures.Angle.ValueIsValid
                // deciding what is accepted.
                throw new ArgumentOutOfRangeException(
                    nameof(measureValue), "Angle is infinity.");
            }

            Contract.EndContractBlock();

            // The unit is taken from AngleMeasure at the time of the call.
            Measures.Angle result =
                new Measures.Angle(measureValue, usingMeasures.AngleMeasure);

            return result;
        }

        /// <summary>
        /// Возвращает новое значение времени с указанным значением и метрикой, из которых в конфигурации используется метрика времени.
        /// </summary>
        /// <param name="usingMeasures">Конфигурационные настройки, в которых следует посмотреть, какая метрика времени используется.
        /// Не может быть пустой ссылкой (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</param>
        /// <param name="measureValue">Значение измерения в используемой метрике измерения времени.</param>
        /// <returns>Экземпляр класса <see cref="Measures.Time"/>.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="usingMeasures"/> является пустой ссылкой
        /// (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</exception>
        /// <exception cref="ArgumentOutOfRangeException"><paramref name="measureValue"/> является бесконечностью.</exception>
        public static Measures.Time GetTime(
            this ISettingMeasures usingMeasures, double measureValue)
        {
            if (usingMeasures == null)
            {
                throw new ArgumentNullException(nameof(usingMeasures));
            }

            else if (!Measures.Time.ValueIsValid(measureValue))
            {
                // The same rule applies again, with Measures.Time.ValueIsValid deciding what is
                // accepted.
                throw new ArgumentOutOfRangeException(
                    nameof(measureValue), "Time is infinity.");
            }

            Contract.EndContractBlock();

            Measures.Time result =
                new Measures.Time(measureValue, usingMeasures.TimeMeasure);

            return result;
        }

        /// <summary>
        /// Возвращает шаблонную строку для измерений углов с учётом настроек конфигурации <paramref name="usingMeasures"/>.
        /// </summary>
        /// <param name="usingMeasures">Конфигурационные настройки, в которых следует узнать формат строки.
        /// Не может быть пустой ссылкой (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</param>
        /// <returns>Шаблонная строка формата.</returns>
        public static string GetAngleTemplateString(this ISettingMeasures usingMeasures)
        {
            // Unlike the factories above, a null settings object is checked only through a Code
            // Contracts precondition, not by an explicit throw.
            Contract.Requires(usingMeasures != null);
            Contract.Ensures(Contract.Result<string>() != null);

            // With AngleTextFormat "F2" the result is "{0:F2}". A null, empty or whitespace-only
            // format gives "{0}", so the value keeps its default formatting.
            string format = !String.IsNullOrWhiteSpace(usingMeasures.AngleTextFormat) ?
                "{0:" + usingMeasures.AngleTextFormat + '}' : "{0}";

            return format;
        }
    }

    /// <summary>
    /// Представляет модель представления выбора оборудования системы отображения.
    /// </summary>
    public class HardwareSelectorViewModel : ViewModelBase, ILocalizable
    {
        #region Fields

        /// <summary>
        /// These must equal the property names ItemSelectorViewModel raises. They are const so they
        /// can serve as case labels below.
        /// </summary>
        private const string propItemSelector_SelectedItem = "SelectedItem";
        private const string propItemSelector_SelectedIndex = "SelectedIndex";
        private const string propItemSelector_Items = "Items";
        private const string propItemSelector_IsReadOnly = "IsReadOnly";

        /// <summary>
        /// These are passed to change notifications, and each must match the public property it
        /// reports.
        /// </summary>
        private const string propLabelText = "LabelText";
        private const string propHardwareName = "HardwareName";
        private const string propHardwareDescription = "HardwareDescription";
        private const string propHardwareNameMinWidth = "HardwareNameMinWidth";
        private readonly ItemSelectorViewModel<IHardwareSettingViewModel> itemSelector =
            new ItemSelectorViewModel<IHardwareSettingViewModel>();
        private string hardwareName;
        private string hardwareDescription;
        private int hardwareNameMinWidth;
        private bool localizationUpdating;
        #endregion

        #region Constructors

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="HardwareSelectorViewModel"/> по умолчанию.
        /// </summary>
        public HardwareSelectorViewModel()
        {
            // Changes in the inner selector reach bindings only through these handlers, which
            // forward them under this class's own names.
            this.itemSelector.PropertyChanged += this.itemSelector_PropertyChanged;
            this.itemSelector.SelectionChanged += this.itemSelector_SelectionChanged;
        }
        #endregion

        #region Methods

        #region Private

        /// <summary>
        /// With localizationUpdateMode true only the displayed texts are refreshed. The selection
        /// is neither stored as the default hardware nor announced through
        /// HardwareSelectionChanged.
        /// </summary>
        private void OnSelectionChanged(bool localizationUpdateMode)
        {
            IHardwareSettingViewModel selectedHardware = this.itemSelector.SelectedItem;
            if (selectedHardware != null)
            {
                this.HardwareName = selectedHardware.Name;
                this.HardwareDescription = selectedHardware.Description;

                if (!localizationUpdateMode)
                {
                    selectedHardware.SetAsDefaultHardware();
                }
            }

            else
            {
                // With no selection, name and description become null rather than keeping the
                // previous item's texts.
                this.HardwareName = null;
                this.HardwareDescription = null;
            }

            if (!localizationUpdateMode)
            {
                this.OnHardwareSelectionChanged();
            }
        }

        private void itemSelector_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string outerPropertyName;
            // Inner property names are mapped to this class's names so bindings see
            // SelectedHardwareIndex, SelectedHardware, HardwareItems and IsEnabled change.
            switch (e.PropertyName)
            {
            case propItemSelector_SelectedIndex:
                outerPropertyName = nameof(this.SelectedHardwareIndex);
                break;

            case propItemSelector_SelectedItem:
                outerPropertyName = nameof(this.SelectedHardware);
                break;

            case propItemSelector_Items:
                outerPropertyName = nameof(this.HardwareItems);
                break;

            // IsEnabled is the inverse of IsReadOnly, so every IsReadOnly change is reported as an
            // IsEnabled change.
            case propItemSelector_IsReadOnly:
                outerPropertyName = nameof(this.IsEnabled);
                break;

            // Any other inner property is not forwarded.
            default:
                outerPropertyName = null;
                break;
            }

            if (outerPropertyName != null)
            {
                this.OnPropertyChanged(outerPropertyName);
            }
        }

        private void itemSelector_SelectionChanged(object sender, EventArgs e)
        {
            bool localizationUpdateMode = this.localizationUpdating;
            this.OnSelectionChanged(localizationUpdateMode);
        }
        #endregion
        #endregion

        #region ViewModelBase

        /// <summary>
        /// Возвращает или задаёт отображаемое имя текущего экземпляра класса <see cref="HardwareSelectorViewModel"/>.
        /// </summary>
        /// <value>
        /// Отображаемое имя текущего экземпляра класса <see cref="HardwareSelectorViewModel"/>.
        /// </value>
        public string LabelText { get { return this.DisplayName; } set { this.DisplayName = value; } }

        /// <summary>
        /// Возвращает или задаёт отображаемое имя текущего экземпляра класса <see cref="HardwareSelectorViewModel"/>.
        /// </summary>
        /// <value>
        /// Отображаемое имя текущего экземпляра класса <see cref="HardwareSelectorViewModel"/>.
        /// </value>
        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }

            protected set
            {
                // LabelText wraps DisplayName, so its change is raised here, and only when the
                // value actually differs.
                if (base.DisplayName != value)
                {
                    base.DisplayName = value;
                    this.OnPropertyChanged(propLabelText);
                }
            }
        }
        #endregion

        #region Public

        /// <summary>
        /// Возвращает или задаёт имя выбранного пользователем оборудования.
        /// </summary>
        /// <value>
        /// Имя выбранного пользователем оборудования.
        /// </value>
        public string HardwareName
        {
            get { return this.hardwareName; }
            set { this.SetProperty(ref this.hardwareName, value, propHardwareName); }
        }

        /// <summary>
        /// Возвращает или задаёт описание выбранного пользователем оборудования.
        /// </summary>
        /// <value>
        /// Описание выбранного пользователем оборудования.
        /// </value>
        public string HardwareDescription
        {
            get { return this.hardwareDescription; }
            set { this.SetProperty(ref this.hardwareDescription, value, propHardwareDescription); }
        }

        /// <summary>
        /// Возвращает или задаёт минимальную ширину отображаемого имени выбранного пользователем оборудования.
        /// </summary>
        /// <value>
        /// Минимальная ширина отображаемого имени выбранного пользователем оборудования, в пикселах.
        /// </value>
        public int HardwareNameMinWidth
        {
            get { return this.hardwareNameMinWidth; }
            set { this.SetProperty(ref this.hardwareNameMinWidth, value, propHardwareNameMinWidth); }
        }

        /// <summary>
        /// Происходит при выборе другого пункта из списка доступного оборудования.
        /// </summary>
        public event EventHandler HardwareSelectionChanged;

        /// <summary>
        /// Вызывает событие <see cref="HardwareSelectionChanged"/>.
        /// </summary>
        protected virtual void OnHardwareSelectionChanged()
        {
            this.OnEvent(this.HardwareSelectionChanged);
        }

        /// <summary>
        /// Возвращает или задаёт значение, доступен ли для настройки этот элемент.
        /// </summary>
        /// <value>
        /// Значение <see langword="true"/>, если данный элемент доступен для настройки;
        /// в противном случае возвращается значение <see langword="false"/>.
        /// </value>
        public bool IsEnabled
        {
            // The inner selector's read-only flag is the single source of this value.
            get { return !this.itemSelector.IsReadOnly; }
            set { this.itemSelector.IsReadOnly = !value; }
        }

        /// <summary>
        /// Возвращает или задаёт индекс выбранного пользователем оборудования.
        /// </summary>
        /// <value>
        /// Индекс выбранного пользователем оборудования.
        /// </value>
        public int SelectedHardwareIndex
        {
            get { return this.itemSelector.SelectedIndex; }
            set { this.itemSelector.SelectedIndex = value; }
        }

        /// <summary>
        /// Возвращает выбранное пользователем оборудование.
        /// </summary>
        /// <value>
        /// Выбранное пользователем оборудование.
        /// </value>
        public IHardwareSettingViewModel SelectedHardware
        {
            get { return this.itemSelector.SelectedItem; }
            set { this.itemSelector.SelectedItem = value; }
        }

        /// <summary>
        /// Возвращает список элементов настройки оборудования.
        /// </summary>
        /// <value>
        /// Список элементов настройки оборудования.
        /// </value>
        public ObservableCollection<IHardwareSettingViewModel> HardwareItems
        {
            get { return this.itemSelector.Items; }
            set { this.itemSelector.Items = value; }
        }

        /// <summary>
        /// Сортирует элементы настройки оборудования <see cref="HardwareItems"/>.
        /// </summary>
        public void SortHardwareItems()
        {
            // With an empty list nothing happens, and the read-only state is left untouched.
            if (this.HardwareItems.Count > 0)
            {
                // The selection is captured before the collection is replaced so it can be applied
                // again to the sorted one.
                var selected = this.SelectedHardware;
                // This holds the read-only flag itself. Read-only is lifted while items and
                // selection are reassigned and restored in finally, even if sorting throws.
                bool isItemSelectorReadOnly = this.itemSelector.IsReadOnly;
                this.itemSelector.IsReadOnly = false;

                try
                {
                    // OrderBy compares names with the current culture's default string comparer
                    // and keeps equal names in their previous order. A new collection is assigned,
                    // so anyone holding the old one keeps the old order.
                    this.HardwareItems = new ObservableCollection<IHardwareSettingViewModel>(
                        this.HardwareItems.OrderBy(item => item.Name));

                    // When nothing was selected before sorting, no selection is forced onto the
                    // new list.
                    if (selected != null)
                    {
                        this.SelectedHardware = selected;
                    }
                }
                finally
                {
                    this.itemSelector.IsReadOnly = isItemSelectorReadOnly;
                }
            }
        }
        #endregion

        #region ILocalizable Members

        /// <summary>
        /// Обновляет локализуемые объекты в соответствии с текущей культурой.
        /// </summary>
        public void UpdateLocalization()
        {
            // Sorting comes first because localized names can change the order; the selection
            // changes it makes, like the selection's texts re-read after it, neither save the
            // default nor raise HardwareSelectionChanged.
            this.localizationUpdating = true;
            try
            {
                this.SortHardwareItems();
            }
            finally
            {
                this.localizationUpdating = false;
            }

            const bool localizationUpdateMode = true;
            this.OnSelectionChanged(localizationUpdateMode);
        }
        #endregion
    }
}
