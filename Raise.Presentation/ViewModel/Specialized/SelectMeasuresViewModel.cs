/*
 * Backs a panel for choosing distance, time and angle units from the supported sets. It keeps a
 * private copy of the measures passed in and exposes one item selector per quantity. Picking an
 * item writes the chosen unit into that copy and then raises MeasureSelectionChanged. The
 * selectors' own property notifications are raised again under this view model's property names so
 * bindings update. IsEnabled spans all three selectors, and SetDefaults selects the default unit
 * of each kind.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
	public class SelectMeasuresViewModel
		: ViewModelBase
	{

		#region Свойства

		/// <summary>
		/// Property names raised by the item selectors, which onSelectorPropertyChanged matches
		/// against.
		/// </summary>
		private const string propItemSelector_SelectedItem = "SelectedItem";
		private const string propItemSelector_Items = "Items";
		private const string propItemSelector_IsReadOnly = "IsReadOnly";
		private const string propIsEnabled = "IsEnabled";

		/// <summary>
		/// Names under which this view model raises those notifications again, one pair per
		/// quantity.
		/// </summary>
		private const string propSelectedDistanceMeasure = "SelectedDistanceMeasure";
		private const string propDistanceMeasures = "DistanceMeasures";

		private const string propSelectedTimeMeasure = "SelectedTimeMeasure";
		private const string propTimeMeasures = "TimeMeasures";

		private const string propSelectedAngleMeasure = "SelectedAngleMeasure";
		private const string propAngleMeasures = "AngleMeasures";

		#endregion

		/// <summary>
		/// Each quantity has one selector that holds its list of unit view models and the current
		/// pick.
		/// </summary>
		private readonly ItemSelectorViewModel<DoubleMeasureViewModel<IDistanceMeasure>> distanceMeasureSelector
			= new ItemSelectorViewModel<DoubleMeasureViewModel<IDistanceMeasure>>();
		private readonly ItemSelectorViewModel<DoubleMeasureViewModel<ITimeMeasure>> timeMeasureSelector
			= new ItemSelectorViewModel<DoubleMeasureViewModel<ITimeMeasure>>();
		private readonly ItemSelectorViewModel<DoubleMeasureViewModel<IAngleMeasure>> angleMeasureSelector
			= new ItemSelectorViewModel<DoubleMeasureViewModel<IAngleMeasure>>();
		/// <summary>
		/// The working copy that SelectedMeasures exposes and the selection handlers update.
		/// </summary>
		private readonly SettingMeasures selectedMeasures;

		private int selectorsMinWidth;
		private string distanceMeasureLabel;
		private string timeMeasureLabel;
		private string angleMeasureLabel;



		#region Конструктор

		public SelectMeasuresViewModel(ISettingMeasures usingMeasures)
		{
			#region Contracts

			if (usingMeasures == null)
				throw new ArgumentNullException("usingMeasures");

			#endregion

			// Копируем используемые единицы измерения, чтобы можно было легко сбросить к их значению
			this.selectedMeasures = new SettingMeasures(usingMeasures);

			// Items and the initial selection are set before the handlers are attached, so the
			// starting values neither write into the copy nor raise MeasureSelectionChanged.
			this.DistanceMeasures = new ObservableCollection<DoubleMeasureViewModel<IDistanceMeasure>>(
				MeasureViewModelHelper.ToViewModels(MeasureHelper.SupportedDistanceMeasures));
			this.SelectedDistanceMeasure =
				MeasureViewModelHelper.ToViewModel(selectedMeasures.DistanceMeasure);
			this.distanceMeasureSelector.PropertyChanged += this.distanceMeasureSelector_PropertyChanged;
			this.distanceMeasureSelector.SelectionChanged += this.distanceMeasureSelector_SelectionChanged;

			this.TimeMeasures = new ObservableCollection<DoubleMeasureViewModel<ITimeMeasure>>(
				MeasureViewModelHelper.ToViewModels(MeasureHelper.SupportedTimeMeasures));
			this.SelectedTimeMeasure =
				MeasureViewModelHelper.ToViewModel(selectedMeasures.TimeMeasure);
			this.timeMeasureSelector.PropertyChanged += this.timeMeasureSelector_PropertyChanged;
			this.timeMeasureSelector.SelectionChanged += this.timeMeasureSelector_SelectionChanged;

			this.AngleMeasures = new ObservableCollection<DoubleMeasureViewModel<IAngleMeasure>>(
				MeasureViewModelHelper.ToViewModels(MeasureHelper.SupportedAngleMeasures));
			this.SelectedAngleMeasure =
				MeasureViewModelHelper.ToViewModel(selectedMeasures.AngleMeasure);
			this.angleMeasureSelector.PropertyChanged += this.angleMeasureSelector_PropertyChanged;
			this.angleMeasureSelector.SelectionChanged += this.angleMeasureSelector_SelectionChanged;
		}

		#endregion

		#region Обработчики событий

		/// <summary>
		/// The copy is updated before notifying, so listeners of MeasureSelectionChanged read the
		/// new unit from SelectedMeasures.
		/// </summary>
		private void distanceMeasureSelector_SelectionChanged(object sender, EventArgs e)
		{
			var selectedMeasure = SelectedDistanceMeasure.Measure;
			selectedMeasures.DistanceMeasure = selectedMeasure;

			OnMeasureSelectionChanged();
		}

		private void timeMeasureSelector_SelectionChanged(object sender, EventArgs e)
		{
			var selectedMeasure = SelectedTimeMeasure.Measure;
			selectedMeasures.TimeMeasure = selectedMeasure;

			OnMeasureSelectionChanged();
		}

		private void angleMeasureSelector_SelectionChanged(object sender, EventArgs e)
		{
			var selectedMeasure = SelectedAngleMeasure.Measure;
			selectedMeasures.AngleMeasure = selectedMeasure;
			// For angles the text format and measure format string are refreshed from the chosen
			// unit as well, so text built from AngleTextFormat follows the new unit.
			selectedMeasures.AngleTextFormat = MeasureHelper.GetAngleTextFormat(selectedMeasure);
			selectedMeasures.AngleMeasureFormatString = MeasureHelper.GetAngleMeasureFormatString(selectedMeasure);

			OnMeasureSelectionChanged();
		}

		/// <summary>
		/// Maps one selector notification to this view model's name. SelectedItem maps to the
		/// quantity's selected property, Items to its list property and IsReadOnly to IsEnabled;
		/// other names are ignored. For example, the time selector raising "SelectedItem" becomes
		/// "SelectedTimeMeasure".
		/// </summary>
		private void onSelectorPropertyChanged(string propertyName,
			string selectedItemPropertyName, string itemsPropertyName, string isEnabledPropertyName)
		{
			switch (propertyName)
			{
				case propItemSelector_SelectedItem:
					OnPropertyChanged(selectedItemPropertyName);
					break;
				case propItemSelector_Items:
					OnPropertyChanged(itemsPropertyName);
					break;
				case propItemSelector_IsReadOnly:
					OnPropertyChanged(propIsEnabled);
					break;
			}
		}

		private void distanceMeasureSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			onSelectorPropertyChanged(e.PropertyName,
				propSelectedDistanceMeasure, propDistanceMeasures, propIsEnabled);
		}

		private void timeMeasureSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			onSelectorPropertyChanged(e.PropertyName,
				propSelectedTimeMeasure, propTimeMeasures, propIsEnabled);
		}

		private void angleMeasureSelector_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			onSelectorPropertyChanged(e.PropertyName,
				propSelectedAngleMeasure, propAngleMeasures, propIsEnabled);
		}

		#endregion

		public ISettingMeasures SelectedMeasures
		{
			get
			{
				return this.selectedMeasures;
			}
		}

		#region Интерфейс, определяющий доступность

		/// <summary>
		/// True only when none of the three selectors is read-only. Setting it applies to all
		/// three, and each selector's IsReadOnly change comes back as an IsEnabled notification.
		/// </summary>
		public bool IsEnabled
		{
			get
			{
				return !distanceMeasureSelector.IsReadOnly
					&& !timeMeasureSelector.IsReadOnly
					&& !angleMeasureSelector.IsReadOnly;
			}
			set
			{
				distanceMeasureSelector.IsReadOnly =
					!value;
				timeMeasureSelector.IsReadOnly =
					!value;
				angleMeasureSelector.IsReadOnly =
					!value;
			}
		}

		#endregion

		#region Видимые настройки пользовательского интерфейса

		/// <summary>
		/// Bindable layout values for the view that have no effect on unit selection.
		/// </summary>
		public int SelectorsMinWidth
		{
			get
			{
				return this.selectorsMinWidth;
			}
			set
			{
				SetProperty(ref this.selectorsMinWidth, value);
			}
		}

		public string DistanceMeasureLabel
		{
			get
			{
				return this.distanceMeasureLabel;
			}
			set
			{
				SetProperty(ref this.distanceMeasureLabel, value);
			}
		}

		public string TimeMeasureLabel
		{
			get
			{
				return this.timeMeasureLabel;
			}
			set
			{
				SetProperty(ref this.timeMeasureLabel, value);
			}
		}

		public string AngleMeasureLabel
		{
			get
			{
				return this.angleMeasureLabel;
			}
			set
			{
				SetProperty(ref this.angleMeasureLabel, value);
			}
		}

		#endregion

		#region Событие об изменении выбранной измерительной системы

		public event EventHandler MeasureSelectionChanged;

		/// <summary>
		/// Subclasses can override this to react to a unit change in addition to, or instead of,
		/// raising the event.
		/// </summary>
		protected virtual void OnMeasureSelectionChanged()
		{
			OnEvent(this.MeasureSelectionChanged);
		}

		#endregion

		#region Используемые единицы измерения

		/// <summary>
		/// Writes straight to the selector; the working copy changes only through the selector's
		/// SelectionChanged handler above.
		/// </summary>
		public DoubleMeasureViewModel<IDistanceMeasure> SelectedDistanceMeasure
		{
			get
			{
				return this.distanceMeasureSelector.SelectedItem;
			}
			set
			{
				this.distanceMeasureSelector.SelectedItem = value;
			}
		}

		public ObservableCollection<DoubleMeasureViewModel<IDistanceMeasure>> DistanceMeasures
		{
			get
			{
				return this.distanceMeasureSelector.Items;
			}
			// The setter is private because the lists are filled once in the constructor from the
			// supported measures.
			private set
			{
				this.distanceMeasureSelector.Items = value;
			}
		}



		public DoubleMeasureViewModel<ITimeMeasure> SelectedTimeMeasure
		{
			get
			{
				return this.timeMeasureSelector.SelectedItem;
			}
			set
			{
				this.timeMeasureSelector.SelectedItem = value;
			}
		}

		public ObservableCollection<DoubleMeasureViewModel<ITimeMeasure>> TimeMeasures
		{
			get
			{
				return this.timeMeasureSelector.Items;
			}
			private set
			{
				this.timeMeasureSelector.Items = value;
			}
		}



		public DoubleMeasureViewModel<IAngleMeasure> SelectedAngleMeasure
		{
			get
			{
				return this.angleMeasureSelector.SelectedItem;
			}
			set
			{
				this.angleMeasureSelector.SelectedItem = value;
			}
		}

		public ObservableCollection<DoubleMeasureViewModel<IAngleMeasure>> AngleMeasures
		{
			get
			{
				return this.angleMeasureSelector.Items;
			}
			private set
			{
				this.angleMeasureSelector.Items = value;
			}
		}

		#endregion

		#region Методы

		/// <summary>
		/// Uses the same setters a view uses, so the defaults reach the working copy by the same
		/// path as a user's choice.
		/// </summary>
		public void SetDefaults()
		{
			SelectedDistanceMeasure = MeasureViewModelHelper.ToViewModel(MeasureHelper.DefaultDistanceMeasure);
			SelectedTimeMeasure = MeasureViewModelHelper.ToViewModel(MeasureHelper.DefaultTimeMeasure);
			SelectedAngleMeasure = MeasureViewModelHelper.ToViewModel(MeasureHelper.DefaultAngleMeasure);
		}

		#endregion
	}
}
