using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using System.Windows;
using System.Windows.Threading;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using RaiseHardwareTest.Hardware;
using Raise.Measures;
using Raise.Presentation;
using Raise.Presentation.Names;
using Raise.Presentation.ViewModel.Extensions;
using Raise.Presentation.ViewModel.Specialized;
using RaiseHardwareTest.Properties;
using Raise.Presentation.ViewModel;
using Raise.Presentation.Controls;

namespace RaiseHardwareTest.ViewModel.Extensions
{
	/// <summary>
	/// Расширения для класса <see cref="MainViewModel"/>.
	/// </summary>
	internal static class MainViewModelExtensions
	{
		#region Методы (расширения)

		/// <summary>
		/// Возвращает строку для заголовка окна.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <returns>Строка для заголовка окна.</returns>
		public static string GetHeaderString(this MainViewModel viewModel)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Ensures(Contract.Result<string>() != null);

			IHardwareSettingViewModel pluginInfo = viewModel.HardwareSelector.SelectedHardware;
			// The plugin name is appended only in the connected state, meaning neither
			// disconnected nor connecting. For example, "Title" plus plugin "X" gives "Title - X";
			// in any other state the title is the display name alone.
			var pluginInfoString = pluginInfo != null && !viewModel.IsDisconnected && !viewModel.IsConnecting ?
				string.Format(" - {0}", pluginInfo.Name) :
				string.Empty;
			// DisplayName is used as is. Only the suffix depends on the connection state.
			return viewModel.DisplayName + pluginInfoString;
		}

		/// <summary>
		/// Импортирует параметры аппаратуры из файла.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="filename">Имя файла.</param>
		/// <exception cref="InvalidOperationException">Возникает, когда аппаратура подключена.</exception>
		public static void ImportOptions(this MainViewModel viewModel, string filename)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			// Options may be replaced only while disconnected. The command's can-execute check
			// also requires this, but the state can change between that check and the call, so it
			// is enforced here as well.
			if (!viewModel.IsDisconnected)
			{
				throw new InvalidOperationException("Cannot import options, while not in Disconnected state.");
			}

			// The loaded options replace the current set, then the hardware is reset. If Load
			// throws, neither the options nor the hardware are touched.
			viewModel.Options = HardwareOptionsHelper.Load(filename);
			viewModel.ResetHardware();
		}

		/// <summary>
		/// Экспортирует параметры аппаратуры в файл.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="filename">Имя файла.</param>
		public static void ExportOptions(this MainViewModel viewModel, string filename)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);

			HardwareOptionsHelper.Save(viewModel.Options, filename);
		}

		/// <summary>
		/// Возвращает список команд главного окна.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="ownerWindow">Владелец окон, которые требуется отобразить.</param>
		/// <param name="createInputControls">Метод создания элементов управления ввода данных в диалоге настроек.</param>
		/// <param name="createSettingsCommands">Метод создания команд диалога настроек.</param>
		/// <param name="measureSelectorsMinWidth">Минимальная ширина селекторов единиц измерения.</param>
		/// <returns>Список команд главного окна.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="ownerWindow"/>, <paramref name="createInputControls"/> или <paramref name="createSettingsCommands"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="measureSelectorsMinWidth"/> меньше 0.</exception>
		public static ObservableCollection<CommandViewModel> CreateCommands(this MainViewModel viewModel, Window ownerWindow, CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands, int measureSelectorsMinWidth = 0)
		{
			// Check parameters
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(ownerWindow != null);
			Contract.Requires<ArgumentNullException>(createInputControls != null);
			Contract.Requires<ArgumentNullException>(createSettingsCommands != null);
			Contract.Requires<ArgumentOutOfRangeException>(measureSelectorsMinWidth >= 0);
			Contract.Ensures(Contract.Result<ObservableCollection<CommandViewModel>>() != null);

			// Create list
			return new ObservableCollection<CommandViewModel>(new []
				{
					CreateConnectCommand(viewModel, Resources.Command_Name_Connect),
					CreateDisconnectCommand(viewModel, Resources.Command_Name_Disconnect),
					CreateSettingsCommand(viewModel, Resources.Command_Name_Settings, Resources.Settings_Title, ownerWindow, createInputControls, createSettingsCommands),
					CreateMeasuresCommand(viewModel, Resources.Command_Name_Measures, Resources.Measures_Title, Resources.Measures_DefaultsConfirmation, measureSelectorsMinWidth)
				});
		}

		/// <summary>
		/// Возвращает список команд с метками.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="labelMinWidth">Минимальная ширина меток команд.</param>
		/// <param name="moveForwardMinWidth">Минимально ширина диалога команды движения робота.</param>
		/// <param name="rotateMinWidth">Минимально ширина диалога команды поворота робота.</param>
		/// <returns>Список команд с метками.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="labelMinWidth"/> меньше 0.</exception>
		public static ObservableCollection<LabeledCommandViewModel> CreateLabeledCommands(this MainViewModel viewModel, int labelMinWidth = 0, int moveForwardMinWidth = 0, int rotateMinWidth = 0)
		{
			// Check parameters
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(moveForwardMinWidth >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(rotateMinWidth >= 0);
			Contract.Ensures(Contract.Result<ObservableCollection<LabeledCommandViewModel>>() != null);

			// Create list
			return new ObservableCollection<LabeledCommandViewModel>(new []
			{
				CreateStopCommand(viewModel, Resources.LabeledCommand_Name_Stop, Resources.LabeledCommand_Description_Stop, labelMinWidth),
				CreateMoveCommand(viewModel, Resources.LabeledCommand_Name_Move, Resources.LabeledCommand_Description_Move, labelMinWidth, moveForwardMinWidth),
				CreateRotateCommand(viewModel, Resources.LabeledCommand_Name_Rotate, Resources.LabeledCommand_Description_Rotate, labelMinWidth, rotateMinWidth),
				CreateDetectObstacleCommand(viewModel, Resources.LabeledCommand_Name_DetectObstacle, Resources.LabeledCommand_Description_DetectObstacle, labelMinWidth),
				CreateWheelRunDistanceCommand(viewModel, Resources.LabeledCommand_Name_WheelRunDistance, Resources.LabeledCommand_Description_WheelRunDistance, labelMinWidth),
				CreateFullTurnTachoCommand(viewModel, Resources.LabeledCommand_Name_FullTurnTacho, Resources.LabeledCommand_Description_FullTurnTacho, labelMinWidth)
			});
		}

		#region Команда подключения

		/// <summary>
		/// Возвращает команду подключения аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <returns>Команда подключения аппаратуры.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static CommandViewModel CreateConnectCommand(this MainViewModel viewModel, string displayName)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			return new CommandViewModel(displayName, new DelegateCommand(
				p => viewModel.ConnectHardware(),
				p => viewModel.IsDisconnected && viewModel.PluginedHardwareFound));
		}
		#endregion

		#region Команда отключения

		/// <summary>
		/// Возвращает команду отключения аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <returns>Команда отключения аппаратуры.</returns>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static CommandViewModel CreateDisconnectCommand(this MainViewModel viewModel, string displayName)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			return new CommandViewModel(displayName, new DelegateCommand(
				p => viewModel.DisconnectHardware(),
				p => viewModel.IsConnected));
		}

		#endregion

		#region Команда настройки

		/// <summary>
		/// Возвращает команду настройки аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="settingsDisplayName">Отображаемое имя диалога настроек.</param>
		/// <param name="ownerWindow">Владелец окон, которые требуется отобразить.</param>
		/// <param name="createInputControls">Метод создания элементов управления ввода данных в диалоге настроек.</param>
		/// <param name="createSettingsCommands">Метод создания команд диалога настроек.</param>
		/// <returns>Команда насстройки аппаратуры.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="ownerWindow"/>, <paramref name="settingsDisplayName"/>, <paramref name="createInputControls"/> или <paramref name="createSettingsCommands"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static CommandViewModel CreateSettingsCommand(this MainViewModel viewModel, string displayName, string settingsDisplayName, Window ownerWindow, CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentNullException>(settingsDisplayName != null);
			Contract.Requires<ArgumentNullException>(ownerWindow != null);
			Contract.Requires<ArgumentNullException>(createInputControls != null);
			Contract.Requires<ArgumentNullException>(createSettingsCommands != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			return new CommandViewModel(displayName, new DelegateCommand(
				p => ShowSettingsDialog(viewModel, settingsDisplayName, ownerWindow, createInputControls, createSettingsCommands),
				p => viewModel.IsDisconnected));
		}

		/// <summary>
		/// Отображает диалог настройки аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя диалога настроек.</param>
		/// <param name="ownerWindow">Владелец окон, которые требуется отобразить.</param>
		/// <param name="createInputControls">Метод создания элементов управления ввода данных в диалоге настроек.</param>
		/// <param name="createSettingsCommands">Метод создания команд диалога настроек.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="displayName"/>, <paramref name="ownerWindow"/>, <paramref name="createInputControls"/> или <paramref name="createSettingsCommands"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static void ShowSettingsDialog(MainViewModel viewModel, string displayName,	Window ownerWindow,	CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentNullException>(ownerWindow != null);
			Contract.Requires<ArgumentNullException>(createInputControls != null);
			Contract.Requires<ArgumentNullException>(createSettingsCommands != null);

			var settings = new SettingsViewModel(displayName, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);
			// The input controls are built from this settings object, so their edits go into
			// settings.Options. Those options are compared with the current ones when the dialog
			// is confirmed.
			settings.InputControls = createInputControls(settings);

			var dialog = new DialogViewModel(
				settings,
				d =>
				{
					// Apply new hardware only when options has been changed
					if (!viewModel.Options.Equals(settings.Options))
					{
						// The hardware is reset before the new options are assigned. Keep this
						// order when changing the apply step.
						viewModel.ResetHardware();
						viewModel.Options = settings.Options;
					}
				},
				d => settings.IsValid,
				d => d.ShowMessage(settings.GetErrors(), Resources.ErrorTitle_InputData, false));

			// The settings commands are built from the same settings object as the input controls.
			dialog.Commands = createSettingsCommands(settings);
			// These strings must match property names in Settings.Default. The size read below and
			// the size saved on close go through the same three settings.
			var windowSupportProvider = new WindowSupportProvider(Settings.Default, "SettingsWindow_Height", "SettingsWindow_Width", "SettingsWindow_IsMaximized");

			// The dialog is shown as modal and owned by the main window, using the last saved
			// width and height.
			ModelWindow.Show(dialog, ModelWindowShowModeValues.Dialog, ownerWindow,
				Settings.Default.SettingsWindow_Width,
				Settings.Default.SettingsWindow_Height,
				false,
				WindowStartupLocation.CenterOwner,
				window =>
				{
					windowSupportProvider.AddSupportForWindow(window);
					// The size is saved and support is removed when the window closes. Otherwise
					// the next dialog would open at the default size and the provider would keep a
					// reference to the closed window.
					window.Closed += (s, ev) =>
					{
						windowSupportProvider.SaveWindowSize();
						windowSupportProvider.RemoveSupportForWindow();
					};
					window.Icon = ApplicationHelper.Icon;
				});
		}
		#endregion

		#region Команда задания единиц измерения

		/// <summary>
		/// Возвращает команду задания единиц измерения.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="dialogCaption">Заголовок диалога.</param>
		/// <param name="dialogDefaultsConfirmation">Сообщение запроса подтверждения сброса единиц измерения на умолчания.</param>
		/// <param name="selectorsMinWidth">Минимальная ширина селекторов единиц измерения.</param>
		/// <returns>Команда задания единиц измерения.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="displayName"/>, <paramref name="dialogCaption"/> или <paramref name="dialogDefaultsConfirmation"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="selectorsMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static CommandViewModel CreateMeasuresCommand(this MainViewModel viewModel, string displayName, string dialogCaption, string dialogDefaultsConfirmation, int selectorsMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(dialogCaption));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(dialogDefaultsConfirmation));
			Contract.Requires<ArgumentOutOfRangeException>(selectorsMinWidth >= 0);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			return new CommandViewModel(displayName, new DelegateCommand(
				p => ShowMeasureSettingsDialog(viewModel, dialogCaption, dialogDefaultsConfirmation, selectorsMinWidth)));
		}

		/// <summary>
		/// Отображает диалог выбора единиц измерения.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="caption">Заголовок диалога.</param>
		/// <param name="defaultsConfirmation">Сообщение запроса подтверждения сброса единиц измерения на умолчания.</param>
		/// <param name="selectorsMinWidth">Минимальная ширина селекторов единиц измерения.</param>
		/// <exception cref="ArgumentException"><paramref name="caption"/> или <paramref name="defaultsConfirmation"/> невалидные.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="caption"/> или <paramref name="defaultsConfirmation"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="selectorsMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static void ShowMeasureSettingsDialog(MainViewModel viewModel, string caption, string defaultsConfirmation, int selectorsMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(caption));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(defaultsConfirmation));
			Contract.Requires<ArgumentOutOfRangeException>(selectorsMinWidth >= 0);

			var window = viewModel.Window;
			// Without a window nothing is shown and the call returns silently. The same applies to
			// the other modal dialogs here.
			if (window != null)
			{
				// Content
				var contentViewModel = new SelectMeasuresViewModel(viewModel.UsingMeasures)
				{
					SelectorsMinWidth = selectorsMinWidth,
					DistanceMeasureLabel = Resources.Measures_Distance,
					TimeMeasureLabel = Resources.Measures_Time,
					AngleMeasureLabel = Resources.Measures_Angle
				};

				// The three buttons fill the Yes/No/Cancel slots as OK, Defaults and Cancel, in
				// that order. The order of the actions array must match the order of the names.
				window.ModalDialog = new ModalDialogViewModel(string.Empty, caption, ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.ThreeButton,
					new [] { (string)ButtonNames.OK, (string)ButtonNames.Defaults, (string)ButtonNames.Cancel },
					new Action[]
					{
						() => window.ModalDialogOk(() => viewModel.UsingMeasures = contentViewModel.SelectedMeasures),
						() =>
						{
							// Request user confirmation for defaulting
							if (MessageHelper.AskConfirmation(defaultsConfirmation, caption))
							{
								contentViewModel.SetDefaults();
							}
						},
						window.ModalDialogCancel
					}))
				{
					DialogContent = contentViewModel
				};
				window.ModalDialog.Show();
			}
		}

		#endregion

		#region Команда движения

		/// <summary>
		/// Возвращает команду движения робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		/// <param name="dialogContentMinWidth">Минимально ширина диалога команды движения робота.</param>
		/// <returns>Команда движения робота.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> или <paramref name="displayName"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="labelMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateMoveCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0, int dialogContentMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(dialogContentMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName,	new DelegateCommand(p => ShowMovementDistanceDialog(viewModel,
					Resources.Move_Dialog_Title, 2,
					(distance, direction) => RobotMove(viewModel, distance, direction), dialogContentMinWidth),
				// Can execute
				p =>  viewModel.IsConnected))
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Отображает диалог задания расстояния.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="message">Сообщение.</param>
		/// <param name="valueMaxDigits">Максимальное число значимых цифр числа перед десятичной точкой.</param>
		/// <param name="contentMinWidth">Минимально ширина содержимого диалогового окна.</param>
		/// <param name="action">Действие при одобрении окна.</param>
		/// <exception cref="ArgumentException"><paramref name="message"/> невалидное.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="message"/> или <paramref name="action"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="valueMaxDigits"/> или <paramref name="contentMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static void ShowMovementDistanceDialog(MainViewModel viewModel, string message, int valueMaxDigits, Action<Distance, MovementDirection> action, int contentMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(message));
			Contract.Requires<ArgumentOutOfRangeException>(valueMaxDigits >= 0);
			Contract.Requires<ArgumentNullException>(action != null);
			Contract.Requires<ArgumentOutOfRangeException>(contentMinWidth >= 0);

			var window = viewModel.Window;
			if (window != null)
			{
				// Content
				var settings = new SettingsViewModel(string.Empty, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);
				// The last distance used in a move is remembered across dialogs. Before any move
				// has been made, the wheel run distance from the options is offered as the
				// default.
				Distance distance = Singleton<RobotSavedData>.Instance.MoveForwardDistance ?? viewModel.Options.WheelRunDistance;
				// Distance input control
				settings.InputControls.Add(CreateMovementDistanceControl(settings, valueMaxDigits, 0,
					() => distance,
					d => distance = d));
				Action<MovementDirection> moveAction = direction =>
				{
					// Validate settings
					if (settings.IsValid)
					{
						// The dialog is hidden before the move is queued, so the user cannot press
						// a direction again while the first move starts. Invalid input leaves the
						// dialog open and only shows the errors.
						window.ModalDialog.Hide();
						action(distance, direction);
					}
					else
					{
						MessageHelper.ShowMessage(settings.GetErrors(), Resources.ErrorTitle_InputData, MessageBoxImage.Warning);
					}
				};

				// Diaog
				window.ModalDialog = new ModalDialogViewModel(string.Empty, message, ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.ThreeButton,
					new [] { Resources.Button_MoveForward, Resources.Button_MoveBackward, (string)ButtonNames.Cancel },
					new Action[]
					{
						() => moveAction(MovementDirection.Forward),
						() => moveAction(MovementDirection.Backward),
						window.ModalDialogCancel
					}))
				{
					DialogContent = settings,
					DialogContentMinWidth = contentMinWidth
				};
				window.ModalDialog.Show();
			}
		}

		/// <summary>
		/// Возвращает элемент управления задания расстояния.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="valueMaxDigits">Максимальное число значимых цифр числа перед десятичной точкой.</param>
		/// <param name="labelMinWidth">Минимальная ширина надписи элемента управления задания расстояния.</param>
		/// <param name="getDistance">Метод получения расстояния.</param>
		/// <param name="setDistance">Метод задания расстояния.</param>
		/// <returns>Элемент управления задания расстояния.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="getDistance"/> или <paramref name="setDistance"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="valueMaxDigits"/> или <paramref name="labelMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static SettingViewModel CreateMovementDistanceControl(SettingsViewModel viewModel, int valueMaxDigits, int labelMinWidth, Func<Distance> getDistance, Action<Distance> setDistance)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentOutOfRangeException>(valueMaxDigits >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Requires<ArgumentNullException>(getDistance != null);
			Contract.Requires<ArgumentNullException>(setDistance != null);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			return new DoubleMeasureSettingBoxViewModel<Raise.Presentation.Rules.DistanceRule, IDistanceMeasure>(Resources.Move_Dialog_InvalidDistance, Resources.Move_Dialog_EmptyDistance,
				viewModel.UsingMeasures.DistanceMeasure,
				value => setDistance(viewModel.UsingMeasures.GetDistance(value)),
				() =>
				{
					// Round up display value to string
					Distance getDistanceValue = getDistance();
					// The displayed value is rounded to at most valueMaxDigits integer digits and
					// converted to the current distance unit.
					return ApplicationHelper.GetRoundedDistanceValue(getDistanceValue.Get(viewModel.UsingMeasures.DistanceMeasure), valueMaxDigits).ToString();
				})
			{
				LabelText = Resources.Move_Dialog_DistanceLabel,
				LabelMinWidth = labelMinWidth,
				MeasureText = viewModel.UsingMeasures.DistanceMeasureText
			};
		}

		/// <summary>
		/// Выполняет движение робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="movementDistance">Расстояние движения.</param>
		/// <param name="movementDirection">Направление движения.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="movementDistance"/> равно <see cref="Distance.Unknown"/>.</exception>
		/// <remarks>Движение выполняется в отдельном потоке.</remarks>
		public static void RobotMove(MainViewModel viewModel, Distance movementDistance, MovementDirection movementDirection)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			// An unknown distance is rejected before anything is remembered or dispatched.
			Contract.Requires<ArgumentNullException>(movementDistance != Distance.Unknown);

			// The distance is remembered before the move is dispatched. The next dialog therefore
			// offers it even if the move later fails.
			Singleton<RobotSavedData>.Instance.MoveForwardDistance = movementDistance;
			HardwareDispatcher.InvokeAsync(viewModel, () =>
			{
				// The state is set inside the dispatched work, so it reflects when the move
				// actually starts. The finally block restores the done state even if the engine
				// throws.
				viewModel.SetState("Moving");
				try
				{
					// Execute
					viewModel.Hardware.Engine.Move(movementDistance, movementDirection);
				}
				finally
				{
					viewModel.SetDoneState();
				}
			});
		}
		#endregion

		#region Команда поворота

		/// <summary>
		/// Возвращает команду поворота робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		/// <param name="dialogContentMinWidth">Минимально ширина диалога команды поворота робота.</param>
		/// <returns>Команда поворота робота.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> или <paramref name="displayName"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="labelMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateRotateCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0, int dialogContentMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Requires<ArgumentOutOfRangeException>(dialogContentMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName,	new DelegateCommand(p => ShowRotationDialog(viewModel,
					Resources.Rotate_Dialog_Title,
					Resources.Rotate_Dialog_InvalidAngle,
					(angle, direction) => RobotRotate(viewModel, angle, direction), dialogContentMinWidth),
				// Can execute
				p => viewModel.IsConnected))
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Отображает диалог задания угла поворота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="message">Сообщение.</param>
		/// <param name="invalidAngleMessage">Сообщение, отображаемое при неверно заданном угле поворота.</param>
		/// <param name="contentMinWidth">Минимально ширина содержимого диалогового окна.</param>
		/// <param name="action">Действие при одобрении окна.</param>
		/// <exception cref="ArgumentException"><paramref name="message"/> или <paramref name="invalidAngleMessage"/> невалидные.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="message"/>, <paramref name="invalidAngleMessage"/> или <paramref name="action"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="contentMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static void ShowRotationDialog(MainViewModel viewModel, string message, string invalidAngleMessage, Action<Angle, RotationDirection> action, int contentMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(message));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(invalidAngleMessage));
			Contract.Requires<ArgumentNullException>(action != null);
			Contract.Requires<ArgumentOutOfRangeException>(contentMinWidth >= 0);

			var window = viewModel.Window;
			if (window != null)
			{
				// Content
				var settings = new SettingsViewModel(string.Empty, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);
				// The dialog starts from the last remembered angle and direction. The control then
				// replaces this local pair whenever the slider moves.
				RobotAngleData angleData = new RobotAngleData(Singleton<RobotSavedData>.Instance.RotateAngle, Singleton<RobotSavedData>.Instance.RotateDirection);
				// Angle input control
				settings.InputControls.Add(CreateRotationControl(settings, 0,
					() => angleData,
					d => angleData = d));
				// Dialog
				window.ModalDialog = new ModalDialogViewModel(string.Empty, message, ModalDialogViewModel.DialogButtons.OkCancel,
					ModalDialogViewModel.CreateCommands(new Action[]
					{
						// On OK action
						() =>
						{
							// Validate settings
							if (!angleData.Angle.IsUnknown)
							{
								window.ModalDialog.Hide();
								action(angleData.Angle, angleData.RotationDirection);
							}
							else
							{
								MessageHelper.ShowMessage(invalidAngleMessage, Resources.ErrorTitle_InputData, MessageBoxImage.Warning);
							}
						},
						window.ModalDialogCancel
					}))
				{
					DialogContent = settings,
					DialogContentMinWidth = contentMinWidth
				};
				window.ModalDialog.Show();
			}
		}

		/// <summary>
		/// Возвращает элемент управления задания угла поворота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="labelMinWidth">Минимальная ширина надписи элемента управления задания расстояния.</param>
		/// <param name="getAngle">Метод получения угла.</param>
		/// <param name="setAngle">Метод задания угла.</param>
		/// <returns>Элемент управления задания угла поворота.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="getAngle"/> или <paramref name="setAngle"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="labelMinWidth"/> меньше 0.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static SettingViewModel CreateRotationControl(SettingsViewModel viewModel, int labelMinWidth, Func<RobotAngleData> getAngle, Action<RobotAngleData> setAngle)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Requires<ArgumentNullException>(getAngle != null);
			Contract.Requires<ArgumentNullException>(setAngle != null);
			Contract.Ensures(Contract.Result<SettingViewModel>() != null);

			// The slider range is one full turn in the current angle unit, so the limits follow
			// the user's unit choice. For example, 360 in degrees gives a range of -360..+360.
			var maximumAngle = Angle.FullTurn.Get(viewModel.UsingMeasures.AngleMeasure);
			return new SliderSettingViewModel(
				value =>
				{
					// The slider is signed: negative values mean a left turn and positive values a
					// right turn. The angle itself is stored as a magnitude. Zero maps to Right.
					var absoluteValue = Math.Abs(value);
					var direction = value < 0 ? RotationDirection.Left : RotationDirection.Right;
					// Apply value
					setAngle(new RobotAngleData(viewModel.UsingMeasures.GetAngle(absoluteValue), direction));
				},
				() =>
				{
					var angleData = getAngle();
					// This is the inverse of the setter above. A left rotation is shown as a
					// negative slider value; for example, 90 left in degrees reads as -90.
					var direction = angleData.RotationDirection == RotationDirection.Left ? -1 : 1;
					return direction * angleData.Angle.Get(viewModel.UsingMeasures.AngleMeasure);
				})
			{
				LabelText = Resources.Rotate_Dialog_AngleLabel,
				Minimum = -1 * maximumAngle,
				Maximum = +1 * maximumAngle,
				ValueStep = maximumAngle / 24,
				ValueFormat = viewModel.UsingMeasures.GetAngleTemplateString() + viewModel.UsingMeasures.AngleMeasureText
			};
		}

		/// <summary>
		/// Выполняет поворот робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="rotationAngle">Угол поворота.</param>
		/// <param name="rotationDirection">Направление поворота.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="rotationAngle"/> равно <see cref="Angle.Unknown"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="rotationDirection" /> is not valid.</exception>
		/// <remarks>Вращение выполняется в отдельном потоке.</remarks>
		public static void RobotRotate(MainViewModel viewModel, Angle rotationAngle, RotationDirection rotationDirection)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentOutOfRangeException>(!rotationAngle.IsUnknown);
			Contract.Requires<ArgumentOutOfRangeException>(Enum.IsDefined(typeof (RotationDirection), rotationDirection));

			// Angle and direction are remembered before dispatch, so the next rotation dialog
			// opens on the same values regardless of the outcome.
			Singleton<RobotSavedData>.Instance.RotateAngle = rotationAngle;
			Singleton<RobotSavedData>.Instance.RotateDirection = rotationDirection;
			HardwareDispatcher.InvokeAsync(viewModel, () =>
			{
				viewModel.SetState("Rotating");
				try
				{
					// A full turn or more is never passed to the engine as a rotation. Since the
					// slider's ends are exactly one full turn either way, dragging it to an end
					// runs the full-turn measurement with the current options instead of a plain
					// rotation. Any angle strictly below a full turn goes to Engine.Rotate.
					if (rotationAngle < Angle.FullTurn)
					{
						// Execute rotate
						viewModel.Hardware.Engine.Rotate(rotationAngle, rotationDirection);
					}
					else
					{
						// Execute full turn tacho measure
						viewModel.Hardware.MeasureFullTurnTime(viewModel.Options, rotationDirection);
					}
				}
				finally
				{
					viewModel.SetDoneState();
				}
			});
		}
		#endregion

		#region Команда обнаружения препятствия

		/// <summary>
		/// Возвращает команду обнаружения препятствия.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateDetectObstacleCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName, new DelegateCommand(
				// Command execute
				p => RobotDetectObstacle(viewModel, obstacleDistance => ShowDetectedObstacleDialog(viewModel,
					Resources.DetectObstacle_DetectedTemplate,
					Resources.DetectObstacle_NotDetected,
					obstacleDistance, 2)),
				// Can execute
				p => viewModel.IsConnected))
				{
					Description = description,
					ButtonTextMinWidth = labelMinWidth
				};
		}

		/// <summary>
		/// Отображает диалог обнаруженного препятствия.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="messageDetectedTemplate">Шаблон сообщения для обнаруженного препятствия.</param>
		/// <param name="messageNotDetected">Сообщение для случая, когда препятствие не обнаружено.</param>
		/// <param name="obstacleDistanse">Расстояние до препятствия.</param>
		/// <param name="valueMaxDigits">Максимальное число значимых цифр числа перед десятичной точкой.</param>
		/// <exception cref="ArgumentException"><paramref name="messageDetectedTemplate"/> или <paramref name="messageNotDetected"/> невалидные.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel" />, <paramref name="messageDetectedTemplate"/> или <paramref name="messageNotDetected"/> равны <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="valueMaxDigits"/> меньше 0.</exception>
		public static void ShowDetectedObstacleDialog(MainViewModel viewModel, string messageDetectedTemplate, string messageNotDetected, Distance obstacleDistanse, int valueMaxDigits)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			// The template must accept exactly the two arguments passed below, the value and the
			// unit text.
			Contract.Requires<ArgumentNullException>(MessageHelper.TemplateIsValid(messageDetectedTemplate, paramCount: 2));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(messageNotDetected));
			Contract.Requires<ArgumentOutOfRangeException>(valueMaxDigits >= 0);

			// An unknown distance means no obstacle was found. Otherwise the template receives two
			// arguments, the rounded value in the current distance unit and that unit's text,
			// which is why two parameters are required above.
			var message = obstacleDistanse.IsUnknown ? messageNotDetected :
				string.Format(messageDetectedTemplate, ApplicationHelper.GetRoundedDistanceValue(obstacleDistanse.Get(viewModel.UsingMeasures.DistanceMeasure), valueMaxDigits), viewModel.UsingMeasures.DistanceMeasureText);

			// Show message dialog
			viewModel.ShowMessage(message, viewModel.DisplayName, false);
		}

		/// <summary>
		/// Выполняет обнаружение препятствия.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="detectionDoneAction">Метод, вызываемый по окончании обнаружения препятствия в вызывающем потоке.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> или <paramref name="detectionDoneAction"/> равны <see langword="null"/>.</exception>
		/// <remarks>Обнаружение выполняется в отдельном потоке.</remarks>
		public static void RobotDetectObstacle(MainViewModel viewModel, Action<Distance> detectionDoneAction)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(detectionDoneAction != null);

			// Detect obstacle in separete thread
			var dispatcher = Dispatcher.CurrentDispatcher;
			HardwareDispatcher.InvokeAsync(viewModel, () =>
			{
				viewModel.SetState("Detecting");
				Distance obstacleDistance;
				try
				{
					obstacleDistance = viewModel.Hardware.Sensor.DetectObstacle();
				}
				finally
				{
					viewModel.SetDoneState();
				}
				// Call on caller thread
				dispatcher.Invoke(detectionDoneAction, obstacleDistance);
			});
		}
		#endregion

		#region Команда измерения колеса одометра

		/// <summary>
		/// Возвращает команду изменения пройденного колесом одометра робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateWheelRunDistanceCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName, new DelegateCommand(
				// Command execute
				p => RobotMeasureWheelRunDistance(viewModel),
				// Can execute
				p => viewModel.IsConnected))
				{
					Description = description,
					ButtonTextMinWidth = labelMinWidth
				};
		}

		/// <summary>
		/// Выполняет измерение пройденного колесом одометра робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		/// <remarks>Измерение выполняется в отдельном потоке.</remarks>
		public static void RobotMeasureWheelRunDistance(MainViewModel viewModel)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);

			// Calculate
			HardwareDispatcher.InvokeAsync(viewModel, () => 
			{
				// The measurement reports the "Moving" state, because it drives the robot. The
				// done state is restored even if the measurement throws.
				viewModel.SetState("Moving");
				try
				{
					viewModel.Hardware.MeasureWheelRunDistance(viewModel.Options);
				}
				finally
				{
					viewModel.SetDoneState();
				}
			});
		}
		#endregion

		#region Команда измерения оборота

		/// <summary>
		/// Возвращает команду изменения показаний одометра вокруг своей оси на полный оборот.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateFullTurnTachoCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName, new DelegateCommand(
				// Command execute
				p =>
				{
					// The template receives a newline, then the stored left-turn and right-turn
					// tacho values, in that order.
					var message = string.Format(Resources.Main_RotationDirectionDialogTemplate, Environment.NewLine, viewModel.Options.LeftTurnTacho, viewModel.Options.RightTurnTacho);
					Action<RotationDirection> action = rotationDirection => RobotMeasureFullTurnTime(viewModel, rotationDirection);
					ShowRotationDirectionDialog(viewModel, message, action);
				},
				// Can execute
				p => viewModel.IsConnected))
				{
					Description = description,
					ButtonTextMinWidth = labelMinWidth
				};
		}

		/// <summary>
		/// Отображает диалог задания направления запуска команды вращения на полный оборот.
		/// </summary>
		/// <param name="viewModel">Модель представления. </param>
		/// <param name="message">Сообщение диалогового окна.</param>
		/// <param name="action">Действия при выборе направления вращения.</param>
		/// <exception cref="ArgumentException"><paramref name="message"/> невалидное.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel" />, <paramref name="message"/> или <paramref name="action"/> равны <see langword="null"/>.</exception>
		public static void ShowRotationDirectionDialog(MainViewModel viewModel, string message, Action<RotationDirection> action)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(message));
			Contract.Requires<ArgumentNullException>(action != null);

			var window = viewModel.Window;
			if (window != null)
			{
				window.ModalDialog = new ModalDialogViewModel(message, viewModel.DisplayName, ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.ThreeButton,
					new [] { Resources.Button_LeftTurn, Resources.Button_RightTurn, (string)ButtonNames.Cancel },
					new Action[]
					{
						() => window.ModalDialogOk(() => action(RotationDirection.Left)),
						() => window.ModalDialogOk(() => action(RotationDirection.Right)),
						window.ModalDialogCancel
					}));
				window.ModalDialog.Show();
			}
		}

		/// <summary>
		/// Выполняет измерение показаний одометра вокруг своей оси на полный оборот.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="rotationDirection">Направление поворота.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="rotationDirection" /> is not valid.</exception>
		/// <remarks>Измерение выполняется в отдельном потоке.</remarks>
		public static void RobotMeasureFullTurnTime(MainViewModel viewModel, RotationDirection rotationDirection)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentOutOfRangeException>(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			// Calculate
			HardwareDispatcher.InvokeAsync(viewModel, () => 
			{
				// The measurement reports the "Rotating" state, the same as a rotation. The done
				// state is restored even if it throws.
				viewModel.SetState("Rotating");
				try
				{
					viewModel.Hardware.MeasureFullTurnTime(viewModel.Options, rotationDirection);
				}
				finally
				{
					viewModel.SetDoneState();
				}
			});
		}
		#endregion

		#region Команда остановки

		/// <summary>
		/// Возвращает команду остановки робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <param name="description">Описание команды.</param>
		/// <param name="labelMinWidth">Минимальная ширина кнопки команды.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static LabeledCommandViewModel CreateStopCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Requires<ArgumentOutOfRangeException>(labelMinWidth >= 0);
			Contract.Ensures(Contract.Result<LabeledCommandViewModel>() != null);

			return new LabeledCommandViewModel(displayName, new DelegateCommand(
				// Command execute
				p => RobotStop(viewModel),
				// Can execute
				p => viewModel.IsEngineRunning))
				{
					Description = description,
					ButtonTextMinWidth = labelMinWidth
				};
		}

		/// <summary>
		/// Выполняет остановку робота.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> равно <see langword="null"/>.</exception>
		public static void RobotStop(MainViewModel viewModel)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);

			// Stop robot
			HardwareDispatcher.InvokeAsync(viewModel, () => viewModel.Hardware.Engine.Stop());
		}
		#endregion

		#region Команда импорта/экспорта параметров аппаратуры

		/// <summary>
		/// Отображает диалог задания файла с параметрами аппаратуры.
		/// </summary>
		/// <typeparam name="TDialog">Тип диалога.</typeparam>
		/// <param name="title">Отображаемое имя диалога.</param>
		/// <param name="optionsExtension">Расширение файла с параметрами аппаратуры.</param>
		/// <param name="optionsFilterName">Отображаемое имя фильтра фалов с параметрами аппаратуры.</param>
		/// <param name="allFilterName">Отображаемое имя фильтра всех фалов.</param>
		/// <param name="filename">Имя выбранного файла.</param>
		/// <returns>Значение, сообщающее, подтвердил ли пользователь выбор.</returns>
		public static bool ShowOptionsFileDialog<TDialog>(string title, string optionsExtension, string optionsFilterName, string allFilterName, out string filename)
			where TDialog : Microsoft.Win32.FileDialog, new()
		{
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(title));
			Contract.Requires<ArgumentException>(MessageHelper.FileExtensionIsValid(optionsExtension));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(optionsFilterName));
			Contract.Requires<ArgumentNullException>(MessageHelper.MessageIsValid(allFilterName));

			var dialog = new TDialog
			{
				// Params
				DefaultExt = optionsExtension,
				Title = title,
				Filter = HardwareOptionsHelper.GetFilterString(optionsExtension, optionsFilterName, allFilterName)
			};

			bool success;
			filename = (success = dialog.ShowDialog() ?? false) ? dialog.FileName : null;
			return success;
		}

		/// <summary>
		/// Возвращает команду экспорта параметров аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel" /> или <paramref name="displayName"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static CommandViewModel CreateExportOptionsCommand(this MainViewModel viewModel, string displayName)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			// Export has no can-execute check, so it is enabled in every state.
			return new CommandViewModel(displayName, new DelegateCommand(p =>
			{
				string filename;
				string saveDialogTitle = Resources.ExportOptions_Dialog_Title;
				string extension = "xml";
				// A null dialog result counts as cancellation. The out filename is null whenever
				// this returns false.
				if (ShowOptionsFileDialog<Microsoft.Win32.SaveFileDialog>(saveDialogTitle, extension, Resources.Filter_Options, Resources.Filter_All, out filename))
				{
					viewModel.ExportOptions(filename);
					// The success message names the file through GetFileDisplayName rather than
					// showing the full path. It appears only if ExportOptions returned without
					// throwing.
					string successCaption = viewModel.DisplayName;
					viewModel.ShowMessage(string.Format(Resources.ExportOptions_SuccessMessageTemplate, HardwareOptionsHelper.GetFileDisplayName(filename)), successCaption, false);
				}
			}));
		}

		/// <summary>
		/// Возвращает команду импорта параметров аппаратуры.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel" /> или <paramref name="displayName"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static CommandViewModel CreateImportOptionsCommand(this MainViewModel viewModel, string displayName)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			return new CommandViewModel(displayName, new DelegateCommand(
				p =>
				{
					string filename;
					string openDialogTitle = Resources.ImportOptions_Dialog_Title;
					string extension = "xml";
					if (ShowOptionsFileDialog<Microsoft.Win32.OpenFileDialog>(openDialogTitle, extension, Resources.Filter_Options, Resources.Filter_All, out filename))
					{
						// ImportOptions throws InvalidOperationException if the hardware left the
						// disconnected state after the command was enabled. In that case the
						// success message is not shown.
						viewModel.ImportOptions(filename);
						string successCaption = viewModel.DisplayName;
						viewModel.ShowMessage(string.Format(Resources.ImportOptions_SuccessMessageTemplate, HardwareOptionsHelper.GetFileDisplayName(filename)), successCaption, false);
					}
				},
				p => viewModel.IsDisconnected));
		}
		#endregion

		#region Команда о программе

		/// <summary>
		/// Возвращает команду показа диалога о программе.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="displayName">Отображаемое имя команды.</param>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/> или <paramref name="displayName"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static CommandViewModel CreateAboutCommand(this MainViewModel viewModel, string displayName)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentNullException>(displayName != null);
			Contract.Ensures(Contract.Result<CommandViewModel>() != null);

			// The title is formatted once, when the command is created. A later change to
			// DisplayName does not reach the dialog.
			string aboutDialogTitle = string.Format(Resources.About_Dialog_TitleTemplate, viewModel.DisplayName);
			return new CommandViewModel(displayName, new DelegateCommand(p => ShowAboutDialog(viewModel, aboutDialogTitle, ApplicationHelper.PluginsInfo)));
		}

		/// <summary>
		/// Отображает диалог информации о программе.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <param name="title">Заголовок диалогового окна.</param>
		/// <param name="pluginsInfo">Список информации о загруженных плагинах аппаратуры.</param>
		/// <exception cref="ArgumentException"><paramref name="title"/> невалидное.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="viewModel"/>, <paramref name="title"/> или <paramref name="pluginsInfo"/> равны <see langword="null"/>.</exception>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области", Justification = "Объекты не создаются")]
		public static void ShowAboutDialog(MainViewModel viewModel, string title, IEnumerable<HardwarePluginInfo> pluginsInfo)
		{
			Contract.Requires<ArgumentNullException>(viewModel != null);
			Contract.Requires<ArgumentException>(MessageHelper.MessageIsValid(title));
			Contract.Requires<ArgumentNullException>(pluginsInfo != null);

			var dialog = new AboutViewModel(pluginsInfo, Resources.About_Dialog_ProductVersionTemplate, ApplicationHelper.IssueTemplate);
			var window = viewModel.Window;
			if (window != null)
			{
				// The single OK button is bound to ModalDialogCancel, so closing this dialog never
				// applies anything.
				window.ModalDialog = new ModalDialogViewModel(string.Empty, title, ModalDialogViewModel.DialogButtons.Ok,
					ModalDialogViewModel.CreateCommands(new Action[] { window.ModalDialogCancel }))
				{
					DialogContent = dialog
				};
				window.ModalDialog.Show();
			}
		}
		#endregion

		#endregion

		#region Вложенные типы

		/// <summary>
		/// Метод создания списка элементов управления ввода данных в диалоге настроек.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <returns>Список элементов управления ввода данных в диалоге настроек.</returns>
		public delegate ObservableCollection<SettingViewModel> CreateInputControlsFunc(SettingsViewModel viewModel);

		/// <summary>
		/// Метод создания списка команд диалога настроек.
		/// </summary>
		/// <param name="viewModel">Модель представления.</param>
		/// <returns>Список команд диалога настроек.</returns>
		public delegate ObservableCollection<CommandViewModel> CreateSettingsCommandsFunc(SettingsViewModel viewModel);
		#endregion
	}
}
