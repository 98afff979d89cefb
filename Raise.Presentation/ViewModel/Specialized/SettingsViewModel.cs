using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Linq;
using Raise.Hardware;
using Raise.Measures;

namespace Raise.Presentation.ViewModel.Specialized
{
	/// <summary>
	/// Представляет класс модели вида страницы настроек в параметрах аппаратной конфигурации робота.
	/// </summary>
	public class SettingsViewModel : ViewModelBase
	{
		/// <summary>
		/// Property name raised in change notifications; it must match the InputControls property
		/// name.
		/// </summary>
		private const string propInputControls = "InputControls";

		private ObservableCollection<SettingViewModel> inputControls;
		private RobotHardwareOptions options;

		private readonly ISettingMeasures usingMeasures;
		private readonly string tachoMeasureText;

		#region Constructor
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="SettingsViewModel" />.
		/// </summary>
		/// <param name="title">
		/// Заголовок страницы настроек.
		/// </param>
		/// <param name="options">
		/// Параметры аппаратной конфигурации, заданные пользователем.
		/// </param>
		/// <param name="usingMeasures">
		/// Установки единиц измерения.
		/// </param>
		/// <param name="tachoMeasureText">
		/// Текст единицы измерения числа кодовых щелей.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="options"/> is <see langword="null"/>.
		/// <para>-or-</para>
		/// <paramref name="usingMeasures"/> is <see langword="null"/>.
		/// </exception>
		public SettingsViewModel(string title, IRobotHardwareOptions options, ISettingMeasures usingMeasures, string tachoMeasureText)
		{
			if (options == null) { throw new ArgumentNullException("options"); }
			if (usingMeasures == null) { throw new ArgumentNullException("usingMeasures"); }
			Contract.EndContractBlock();

			DisplayName = title;
			// Stores a new RobotHardwareOptions built from the argument, and later edits go to
			// this object rather than to the passed instance.
			this.options = new RobotHardwareOptions(options);
			this.usingMeasures = usingMeasures;
			this.tachoMeasureText = tachoMeasureText;
		}
		#endregion Constructor
		
		/// <summary>
		/// Возвращает числовое представление значения задания расстояния, полученного из заданного делегата.
		/// </summary>
		/// <param name="getDistanceFunc">
		/// Делегат для получения заданного значения расстояния.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="getDistanceFunc"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Числовое представление значения задания расстояния, полученного из заданного делегата.
		/// </returns>
		[Pure]
		public double GetDistanceValue(Func<IRobotHardwareOptions, Distance> getDistanceFunc)
		{
			if (getDistanceFunc == null) { throw new ArgumentNullException("getDistanceFunc"); }

			// Returns the stored distance expressed in the page's selected unit, for example 0.25
			// m becomes 25 when the unit is Centimetre.
			return getDistanceFunc(options).Get(UsingMeasures.DistanceMeasure);
		}

		/// <summary>
		/// Возвращает числовое представление значения задания времени, полученного из заданного делегата.
		/// </summary>
		/// <param name="getTimeFunc">
		/// Делегат для получения заданного значения времени.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="getTimeFunc"/> is <see langword="null"/>.
		/// </exception>
		/// <returns>
		/// Числовое представление значения задания времени, полученного из заданного делегата.
		/// </returns>
		[Pure]
		public double GetTimeValue(Func<IRobotHardwareOptions, Time> getTimeFunc)
		{
			if (getTimeFunc == null) { throw new ArgumentNullException("getTimeFunc"); }

			return getTimeFunc(options).Get(UsingMeasures.TimeMeasure);
		}
		
		/// <summary>
		/// Возвращает или задает элементы пользовательского ввода.
		/// </summary>
		public ObservableCollection<SettingViewModel> InputControls
		{
			[Pure]
			get { return this.GetNotNullProperty(ref inputControls, propInputControls); }
			set { this.SetProperty(ref inputControls, value, propInputControls); }
		}

		/// <summary>
		/// Возвращает или задает параметры аппаратной конфигурации, заданные пользователем.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="Options" /> is <see langword="null"/>.
		/// </exception>
		public RobotHardwareOptions Options
		{
			get { return options; }
			set
			{
				if (value == null) { throw new ArgumentNullException("Options"); }
				Contract.EndContractBlock();

				// Assigning the same instance again does nothing. A different instance makes every
				// input control reread its value.
				if (!object.ReferenceEquals(options, value))
				{
					options = value;
					foreach (var vm in InputControls) { vm.InvalidateValue(); }
				}
			}
		}

		/// <summary>
		/// Возвращает установки единиц измерения.
		/// </summary>
		public ISettingMeasures UsingMeasures
		{
			[Pure]
			get { return usingMeasures; }
		}

		/// <summary>
		/// Возвращает значение, указывающее, является ли текущая страница настроек корректной.
		/// </summary>
		/// <seealso cref="SettingViewModel.IsValid"/>
		public bool IsValid
		{
			// A page with no input controls counts as valid.
			get { return InputControls != null && InputControls.Count != 0 ? InputControls.All(vm => vm.IsValid) : true; }
		}

		/// <summary>
		/// Возвращает физическую единицу измерения последовательных COM-портов.
		/// </summary>
		[Pure]
		public string ComPortMeasureText
		{
			// Always null: COM ports have no unit text.
			get { return null; }
		}

		/// <summary>
		/// Возвращает текст единицы измерения числа кодовых щелей.
		/// </summary>
		[Pure]
		public string TachoMeasureText
		{
			get { return tachoMeasureText; }
		}
	}
}
