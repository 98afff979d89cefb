using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using Raise.Hardware;
using Raise.Measures;
using Raise.Presentation;
using Raise.Presentation.Names;
using Raise.Presentation.Rules;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Extensions;
using Raise.Presentation.ViewModel.Specialized;
using RaiseHardwareTest.Properties;

namespace RaiseHardwareTest.ViewModel.Extensions
{
	/// <summary>
	/// Методы расширения для моделей представления настроек.
	/// </summary>
	internal static class SettingsViewModelExtensions
	{
		#region Types

		/// <summary>
		/// Метод создания элемента управления настройкой.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой.
		/// Значение не может быть null.
		/// </returns>
		public delegate SettingViewModel CreateControlFunc(SettingsViewModel viewModel, int labelMinWidth);

		/// <summary>
		/// Метод создания команды.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <returns>
		/// Команда.
		/// Значение не может быть null.
		/// </returns>
		public delegate CommandViewModel CreateCommandFunc(SettingsViewModel viewModel);

		#endregion

		#region Statics

		/// <summary>
		/// Набор доступных методов создания элементов управления настройками ввода.
		/// </summary>
		public static readonly ReadOnlyCollection<CreateControlFunc> CreateInputControlFunctions;

		/// <summary>
		/// Набор доступных методов создания команд.
		/// </summary>
		public static readonly ReadOnlyCollection<CreateCommandFunc> CreateCommandFunctions;

		#endregion

		#region Static constructors

		static SettingsViewModelExtensions()
		{
			// The order of this list is the order in which the input controls appear, and also the
			// order of lines in the message built by GetErrors.
			var createInputControlFunctions = new List<CreateControlFunc>
			{
				CreateComPortControl,
				(vm, minWidth) => vm.CreateObstacleDistanceControl(2, minWidth),
				(vm, minWidth) => vm.CreateWheelRunDistanceControl(2, minWidth),
				CreateLeftTurnTachoControl,
				CreateRightTurnTachoControl,
				CreateSupposedPowerControl,
				CreateWheelBalanceControl,
				CreateObstacleDetectionTimeControl,
				CreateWheelRunTimeControl,
				CreateLeftTurnTimeControl,
				CreateRightTurnTimeControl
			};
			
			// Both sets are read-only and built once for the whole type, so the controls and
			// commands on offer are fixed when the type first loads.
			CreateInputControlFunctions = createInputControlFunctions.AsReadOnly();

			// The reset-to-defaults command is the only command registered.
			var createCommandFunctions = new CreateCommandFunc[] { CreateDefaultsCommand }.ToList();
			CreateCommandFunctions = createCommandFunctions.AsReadOnly();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Создает набор элементов управления настройками ввода.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <param name="createControlFunctions">
		/// Методы создания элементов управления.
		/// </param>
		/// 
		/// <returns>
		/// Набор элементов управления.
		/// Значение не может быть null.
		/// </returns>
		public static IList<SettingViewModel> GetInputControls
		(
			this SettingsViewModel viewModel,
			int labelMinWidth,
			IEnumerable<CreateControlFunc> createControlFunctions
		)
		{
			Contract.Requires(viewModel != null);

			// A negative minimum label width is refused before any factory runs.
			Contract.Requires(labelMinWidth >= 0);

			Contract.Requires(createControlFunctions != null);

			// A null factory in the set is refused up front rather than failing partway through
			// building the controls.
			Contract.Requires(Contract.ForAll(createControlFunctions, func => func != null));

			Contract.Ensures(Contract.Result<IList<SettingViewModel>>() != null);
			// Each factory gives exactly one control, so the result has as many items as there are
			// factories, and an empty set of factories gives an empty list.
			Contract.Ensures(Contract.Result<IList<SettingViewModel>>().Count == createControlFunctions.Count());

			// ToArray runs every factory once, right here, so each call builds new control
			// instances instead of a lazy sequence that would build them again on every
			// enumeration.
			var controlViewModels
				= createControlFunctions.Select(func => func(viewModel, labelMinWidth)).ToArray();

			var result = controlViewModels;

			return result;
		}

		/// <summary>
		/// Создает набор элементов управления настройками ввода.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Набор элементов управления.
		/// Значение не может быть null.
		/// </returns>
		public static ObservableCollection<SettingViewModel> CreateInputControls
		(
			this SettingsViewModel viewModel,
			int labelMinWidth
		)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<ObservableCollection<SettingViewModel>>() != null);

			// Each call builds a fresh collection of new controls, so two settings views never
			// share control instances.
			var controls = new ObservableCollection<SettingViewModel>(
				GetInputControls(viewModel, labelMinWidth, CreateInputControlFunctions)
			);

			var result = controls;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Номер COM-порта", используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Номер COM-порта" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateComPortControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// The getter turns the port value back into the text shown in the box, and the setter
			// writes only the value that comes back from the box.
			var control
				= new ComPortSettingBoxViewModel(
					Resources.Settings_ComPort_Invalid,
					Resources.Settings_ComPort_Empty,
					value => viewModel.Options.ComPort = value,
					() => viewModel.Options.ComPort.ToString()
				)
				{
					LabelText = Resources.Settings_ComPort_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.ComPortMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Минимальное расстояние до препятствия",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="valueMaxDigits">
		/// Максимальное количество знаков после запятой, которое может быть введено в элемент управления.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Минимальное расстояние до препятствия"
		/// для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateObstacleDistanceControl
		(
			this SettingsViewModel viewModel,
			int valueMaxDigits,
			int labelMinWidth
		)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(valueMaxDigits >= 0);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// The value typed in the displayed distance unit is turned back through UsingMeasures
			// before it is stored. When shown, it is rounded to valueMaxDigits places, so the box
			// can show fewer digits than the stored value holds.
			var control
				= new DoubleMeasureSettingBoxViewModel<DistanceRule, IDistanceMeasure>(
					Resources.Settings_ObstacleDistance_Invalid,
					Resources.Settings_ObstacleDistance_Empty,
					viewModel.UsingMeasures.DistanceMeasure,
					value => viewModel.Options.ObstacleDistance = viewModel.UsingMeasures.GetDistance(value),
					() => viewModel
							.GetDistanceValue(x => x.ObstacleDistance)
							.GetRoundedDistanceValue(valueMaxDigits)
							.ToString()
				)
				{
					LabelText = Resources.Settings_ObstacleDistance_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.DistanceMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Расстояние пробега одного колеса",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="valueMaxDigits">
		/// Максимальное количество знаков после запятой, которое может быть введено в элемент управления.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Расстояние пробега одного колеса"
		/// для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateWheelRunDistanceControl
		(
			this SettingsViewModel viewModel,
			int valueMaxDigits,
			int labelMinWidth
		)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(valueMaxDigits >= 0);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// Same round trip as the obstacle distance: stored through the distance measure in
			// use, shown rounded to valueMaxDigits places.
			var control
				= new DoubleMeasureSettingBoxViewModel<DistanceRule, IDistanceMeasure>(
					Resources.Settings_WheelRunDistance_Invalid,
					Resources.Settings_WheelRunDistance_Empty,
					viewModel.UsingMeasures.DistanceMeasure,
					value => viewModel.Options.WheelRunDistance = viewModel.UsingMeasures.GetDistance(value),
					() => viewModel
							.GetDistanceValue(x => x.WheelRunDistance)
							.GetRoundedDistanceValue(valueMaxDigits)
							.ToString()
				)
				{
					LabelText = Resources.Settings_WheelRunDistance_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.DistanceMeasureText
				};
		
			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Значение в тахо-единицах для левого поворота",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Значение в тахо-единицах для левого поворота"
		/// для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateLeftTurnTachoControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// The tacho value is stored as entered, with no conversion of units, so the text shown
			// is the stored value as is.
			var control
				= new TachoSettingBoxViewModel(
					Resources.Settings_LeftTurnTacho_Invalid,
					Resources.Settings_LeftTurnTacho_Empty,
					value => viewModel.Options.LeftTurnTacho = value,
					() => viewModel.Options.LeftTurnTacho.ToString()
				)
				{
					LabelText = Resources.Settings_LeftTurnTacho_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.TachoMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Значение в тахо-единицах для правого поворота",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Значение в тахо-единицах для правого поворота"
		/// для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateRightTurnTachoControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new TachoSettingBoxViewModel(
					Resources.Settings_RightTurnTacho_Invalid,
					Resources.Settings_RightTurnTacho_Empty,
					value => viewModel.Options.RightTurnTacho = value,
					() => viewModel.Options.RightTurnTacho.ToString()
				)
				{
					LabelText = Resources.Settings_RightTurnTacho_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.TachoMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Ожидаемое напряжение на двигателе",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Ожидаемое напряжение на двигателе" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateSupposedPowerControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new SliderSettingViewModel(
					value => viewModel.Options.SupposedPower = (sbyte)value,
					() => viewModel.Options.SupposedPower
				)
				{
					LabelText = Resources.Settings_SupposedPower_Label,
					LabelMinWidth = labelMinWidth,
					Minimum = 5,
					Maximum = 100,
					ValueMultiplier = 1,
					ValueStep = 5,
					ValueFormat = "{0:F0}%"
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Коэффициент баланса колес",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Коэффициент баланса колес" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateWheelBalanceControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new SliderSettingViewModel(
					value => viewModel.Options.WheelBalance = (float)value,
					() => viewModel.Options.WheelBalance
				)
				{
					LabelText = Resources.Settings_WheelBalance_Label,
					LabelMinWidth = labelMinWidth,
					Minimum = 0.5,
					Maximum = 2,
					ValueMultiplier = 100,
					ValueStep = 0.05,
					ValueFormat = "{0:F0}%"
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Время для определения факта препятствия на пути",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Время для определения факта препятствия на пути"
		/// для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateObstacleDetectionTimeControl
		(
			this SettingsViewModel viewModel,
			int labelMinWidth
		)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// Time values go through the time measure in use both ways and, unlike the distances,
			// are shown without rounding.
			var control
				= new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
					Resources.Settings_ObstacleDetectionTime_Invalid,
					Resources.Settings_ObstacleDetectionTime_Empty,
					viewModel.UsingMeasures.TimeMeasure,
					value => viewModel.Options.ObstacleDetectionTime = viewModel.UsingMeasures.GetTime(value),
					() => viewModel
							.GetTimeValue(x => x.ObstacleDetectionTime)
							.ToString()
				)
				{
					LabelText = Resources.Settings_ObstacleDetectionTime_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.TimeMeasureText
				};

			var result = control;

			return result;
		}
		
		/// <summary>
		/// Создает элемент управления настройкой "Время на пробег одного колеса",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Время на пробег одного колеса" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateWheelRunTimeControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
					Resources.Settings_WheelRunTime_Invalid,
					Resources.Settings_WheelRunTime_Empty,
					viewModel.UsingMeasures.TimeMeasure,
					value => viewModel.Options.WheelRunTime = viewModel.UsingMeasures.GetTime(value),
					() => viewModel
							.GetTimeValue(x => x.WheelRunTime)
							.ToString()
				)
				{
					LabelText = Resources.Settings_WheelRunTime_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.TimeMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Время выполнения левого поворота",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Время выполнения левого поворота" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateLeftTurnTimeControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
					Resources.Settings_LeftTurnTime_Invalid,
					Resources.Settings_LeftTurnTime_Empty,
					viewModel.UsingMeasures.TimeMeasure,
					value => viewModel.Options.LeftTurnTime = viewModel.UsingMeasures.GetTime(value),
					() => viewModel
							.GetTimeValue(x => x.LeftTurnTime)
							.ToString()
				)
				{
					LabelText = Resources.Settings_LeftTurnTime_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.TimeMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает элемент управления настройкой "Время выполнения правого поворота",
		/// используемого для управления роботом.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="labelMinWidth">
		/// Минимальная ширина метки.
		/// </param>
		/// 
		/// <returns>
		/// Элемент управления настройкой "Время выполнения правого поворота" для управления роботом.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static SettingViewModel CreateRightTurnTimeControl(this SettingsViewModel viewModel, int labelMinWidth)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			var control
				= new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
					Resources.Settings_RightTurnTime_Invalid,
					Resources.Settings_RightTurnTime_Empty,
					viewModel.UsingMeasures.TimeMeasure,
					value => viewModel.Options.RightTurnTime = viewModel.UsingMeasures.GetTime(value),
					() => viewModel
							.GetTimeValue(x => x.RightTurnTime)
							.ToString()
				)
				{
					LabelText = Resources.Settings_RightTurnTime_Label,
					LabelMinWidth = labelMinWidth,
					MeasureText = viewModel.UsingMeasures.TimeMeasureText
				};

			var result = control;

			return result;
		}

		/// <summary>
		/// Создает набор команд.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <param name="createCommandFunctions">
		/// Набор методов создания команд.
		/// </param>
		/// 
		/// <returns>
		/// Набор команд.
		/// Значение не может быть null.
		/// </returns>
		public static IList<CommandViewModel> GetCommands
		(
			this SettingsViewModel viewModel,
			IEnumerable<CreateCommandFunc> createCommandFunctions
		)
		{
			Contract.Requires(viewModel != null);

			Contract.Requires(createCommandFunctions != null);

			// A null factory in the set is refused up front rather than failing partway through
			// building the commands.
			Contract.Requires(Contract.ForAll(createCommandFunctions, func => func != null));

			Contract.Ensures(Contract.Result<IList<CommandViewModel>>() != null);
			// Each factory gives exactly one command, so the counts match, and an empty set of
			// factories gives an empty list.
			Contract.Ensures(Contract.Result<IList<CommandViewModel>>().Count == createCommandFunctions.Count());

			// ToArray runs the factories once, so the commands are built here and not again each
			// time the result is enumerated.
			var commandViewModels
				= createCommandFunctions.Select(func => func(viewModel)).ToArray();

			var result = commandViewModels;

			return result;
		}

		/// <summary>
		/// Создает команды.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <returns>
		/// Команды.
		/// Значение не может быть null.
		/// </returns>
		public static ObservableCollection<CommandViewModel> CreateCommands(this SettingsViewModel viewModel)
		{
			Contract.Requires(viewModel != null);
			Contract.Ensures(Contract.Result<ObservableCollection<CommandViewModel>>() != null);

			var controls = new ObservableCollection<CommandViewModel>(
				GetCommands(viewModel, CreateCommandFunctions)
			);

			var result = controls;

			return result;
		}

		/// <summary>
		/// Создает команду установки значений настроек по умолчанию.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <returns>
		/// Команда установки значений настроек по умолчанию.
		/// Значение не может быть null.
		/// </returns>
		[SuppressMessage(
			"Microsoft.Reliability",
			"CA2000:Ликвидировать объекты перед потерей области")]
		public static CommandViewModel CreateDefaultsCommand(this SettingsViewModel viewModel)
		{
			Contract.Requires(viewModel != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			var command = new CommandViewModel(
				ButtonNames.Defaults,
				new DelegateCommand(p =>
				{
					// The defaults are copied into a new options object instead of being assigned
					// directly, so later edits through the controls change the copy and leave
					// RobotHardwareOptions.Default as it was.
					Action setter = () => viewModel.Options = new RobotHardwareOptions(RobotHardwareOptions.Default);

					// The reset runs only through the confirmation; the setter is passed in and
					// not called here, so declining leaves the current options in place.
					viewModel.AskConfirmation(Resources.Settings_Defaults_Confirmation, viewModel.DisplayName, setter);
				})
			);

			var result = command;

			return result;
		}

		/// <summary>
		/// Получает список сообщений об ошибках.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления настроек.
		/// </param>
		/// 
		/// <returns>
		/// Список сообщений об ошибках, разделенных символом новой строки.
		/// Значение не может быть null.
		/// </returns>
		public static string GetErrors(this SettingsViewModel viewModel)
		{
			Contract.Requires(viewModel != null);
			Contract.Ensures(Contract.Result<string>() != null);

			// Only the first validation error of each control is taken, and controls with no error
			// are dropped, so the message has at most one line per input control, in the order of
			// InputControls.
			var errors
				= viewModel.InputControls
							.Select(control => control.GetFirstValidationError())
							.Where(error => error != null);

			var errorsBuilder
				= errors.Aggregate(
					new StringBuilder(),
					(builder, error) =>
					{
						// A separator is added only between errors, never after the last one: for
						// errors "A" and "B" the result is "A", a newline, then "B". With no
						// errors the builder stays empty and the method returns an empty string
						// rather than null.
						if(builder.Length > 0)
						{
							builder.AppendLine();
						}

						return builder.Append(error);
					}
				);

			var result = errorsBuilder.ToString();

			return result;
		}

		#endregion
	}
}
