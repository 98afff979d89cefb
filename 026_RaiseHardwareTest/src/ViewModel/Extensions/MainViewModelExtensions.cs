namespace RaiseHardwareTest.ViewModel.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Diagnostics.Contracts;
	using System.Windows;

	using Raise.Hardware;
	using Raise.Measures;
	using Raise.Measures.Specialized;
	using Raise.Presentation;
	using Raise.Presentation.ViewModel;
	using Raise.Presentation.ViewModel.Extensions;
	using Raise.Presentation.ViewModel.Specialized;

	using RaiseHardwareTest.Hardware;
	using RaiseHardwareTest.Properties;
	using RaiseHardwareTest.View;

	using SaveFileDialog = Microsoft.Win32.SaveFileDialog;
	using OpenFileDialog = Microsoft.Win32.OpenFileDialog;

	using FileDialog = Microsoft.Win32.FileDialog;

	/// <summary>Методы расширения для класса <see cref="MainViewModel"/>.</summary>
	static class MainViewModelExtensions
	{
		#region Options

		public static void ImportOptions(this MainViewModel viewModel, string filename)
		{
			Contract.Requires(viewModel != null);
		}

		public static void ExportOptions(this MainViewModel viewModel, string filename)
		{
			Contract.Requires(viewModel != null);
		}

		#endregion

		#region Settings

		/// <summary>Создаёт коллекцию редакторов свойств из вариантов использования.</summary>
		/// <param name="viewModel">Настройки измерений.</param>
		/// <returns>Коллекцию редакторов свойств.</returns>
		public delegate ObservableCollection<SettingViewModel> CreateInputControlsFunc(SettingsViewModel viewModel);

		/// <summary>Создаёт коллекцию команд окна настроек.</summary>
		/// <param name="viewModel">Настройки измерений.</param>
		/// <returns>Коллекцию редакторов свойств.</returns>
		public delegate ObservableCollection<CommandViewModel> CreateSettingsCommandsFunc(SettingsViewModel viewModel);

		/// <summary>Показывает диалово настроек программы.</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="displayName">Имя диалога.</param>
		/// <param name="ownerWindow">Владелец диалога.</param>
		/// <param name="createInputControls">Метод создания коллекции редакторов свойств.</param>
		/// <param name="createSettingsCommands">Метод создания коллекции команд.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowSettingsDialog(MainViewModel viewModel, string displayName, Window ownerWindow,
			CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(displayName != null);
			Contract.Requires(ownerWindow != null);
			Contract.Requires(createInputControls != null);
			Contract.Requires(createSettingsCommands != null);

			var settings = new SettingsViewModel(
				viewModel.Options, viewModel.UsingMeasures, createInputControls(viewModel.UsingMeasures));

			var windowSupportProvider = new WindowSupportProvider();
			settings.ModalDialog.ClearedExecute = s =>
				{
					// Options are replaced only when they actually changed. The hardware is reset
					// first, so it is never left running with settings it was not created for.
					if (!viewModel.Options.Equals(settings.Options))
					{
						viewModel.ResetHardware();
						viewModel.Options = settings.Options;
					}
				};
			// OK stays disabled until every setting editor passes validation. A failed attempt
			// shows the collected errors instead of closing the dialog.
			settings.ModalDialog.ClearedExecutable = s => settings.IsValid;
			settings.ModalDialog.ClearedExecuteFailed = s => s.ShowMessage(settings.GetErrors(), Resources.ErrorTitle_InputData, false);
			settings.ModalDialog.WindowActions = w =>
				{
					windowSupportProvider.AddSupportForWindow(w);
					// The window size is saved on close, before support is removed. Removing
					// support first would leave nothing to save the size from.
					w.Closed += (s, ev) =>
						{
							windowSupportProvider.SaveWindowSize();
							windowSupportProvider.RemoveSupportForWindow();
						};
					w.Icon = ApplicationHelper.Icon;
				};
			// Commands are built against the settings object created above, so they act on the
			// dialog's copy of the options and not on viewModel.Options.
			createSettingsCommands(settings).ForEach(settings.AddCommand);

			viewModel.ShowDialog(displayName, ownerWindow, settings, setupLocation: true);
		}

		#region Measures

		/// <summary>Команда "Единицы измерения и обороты".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="caption">Заголовок окна.</param>
		/// <param name="defaultsConfirmation">Сообщение с запросом установки настроек по умолчанию.</param>
		/// <param name="selectorsMinWidth">Минимальная ширина списков для выбора едениц измерений.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowMeasureSettingsDialog(MainViewModel viewModel, string caption, string defaultsConfirmation,
			int selectorsMinWidth = 0)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(caption.MessageIsValid());
			Contract.Requires(defaultsConfirmation.MessageIsValid());
			Contract.Requires(selectorsMinWidth >= 0);

			var contentViewModel = new SelectMeasuresViewModel(viewModel.UsingMeasures, selectorsMinWidth);
			var window = viewModel.CreateModalDialog(caption, contentViewModel);

			// Measures are committed only on OK. SetDefaults changes just the dialog's selection,
			// so cancelling after it keeps the old measures.
			window.ModalDialogOk(() => viewModel.UsingMeasures = contentViewModel.SelectedMeasures);
			var setDefaults = new ModalDialogCommand
				{
					Caption = Resources.Command_SetDefaults,
					Action = () =>
						{
							// Defaults are applied only after the user confirms. Declining leaves
							// the current selection untouched.
							if (defaultsConfirmation.AskConfirmation(caption, MessageBoxImage.Question))
							{
								contentViewModel.SetDefaults();
							}
						},
					Placement = CommandPlacement.CenterBottom
				};
			window.AddCommand(setDefaults);

			window.Show();
		}

		#endregion

		#endregion

		#region Move

		/// <summary>Команда "Переместиться на расстояние".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="message">Текстовое сообщение.</param>
		/// <param name="valueMaxDigits">Максимальное число значащих разрядов отображаемого значения</param>
		/// <param name="action">Действие перемещения.</param>
		/// <param name="contentMinWidth">Минимальная ширина элементов управления.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowMovementDistanceDialog(MainViewModel viewModel, string message, int valueMaxDigits,
			Action<Distance, MovementDirection> action, int contentMinWidth = 0)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(message.MessageIsValid());
			Contract.Requires(valueMaxDigits >= 0);
			Contract.Requires(action != null);
			Contract.Requires(contentMinWidth >= 0);

			// A fresh SettingsViewModel is built over the current options and measures, so edits
			// in this dialog never write back to viewModel.Options.
			var settings = new SettingsViewModel(viewModel.Options, viewModel.UsingMeasures);
			var window = viewModel.CreateModalDialog(Resources.Move_Dialog_Title, settings);
			window.ModalDialog.Caption = message.AddMargin(new Margin(bottom: 10));
			window.MinWidth = window.Content.MinWidth(contentMinWidth);

			// The distance lives in this local and is reached through the getter and setter
			// closures below. The input control and moveAction therefore both read the same
			// current value. It starts at the wheel run distance from the options, so a move
			// pressed before anything is entered still gets a known distance.
			Distance distance = viewModel.Options.WheelRunDistance;
			Func<Distance> getDistance = () => distance;
			Action<Distance> setDistance = d => distance = d;
			Action<MovementDirection> moveAction = direction =>
				{
					// Movement runs only when every setting passes validation. Otherwise the
					// collected errors are shown and the dialog stays open.
					if (settings.IsValid)
					{
						// NOTE: иначе диалоговое окно перекрывает окно "Выполняется"
						window.ModalDialog.Hide();
						// This passes the last value written by the input control, or the
						// starting distance if nothing was entered.
						action(distance, direction);
					}
					else
					{
						settings.GetErrors().ShowMessage(Resources.ErrorTitle_InputData, MessageBoxImage.Exclamation);
					}
				};

			// The display getter rounds to valueMaxDigits significant digits in the current
			// distance measure, so the shown text can differ from the stored distance.
			var inputControls = new[]
				{
					new SettingViewModel(
						x => setDistance(settings.UsingMeasures.GetDistance(x)),
						() => ApplicationHelper.GetRoundedDistanceValue(
							getDistance().Get(settings.UsingMeasures.DistanceMeasure), valueMaxDigits).ToString())
						{
							UnitsSource = settings.UsingMeasures.DistanceMeasureInfo.GetUnits(),
							Caption = Resources.Move_Dialog_Label,
							IsCommonUnitsSource = true
						}
				};
			var inputControlsPanel = new SettingsControl { ItemsSource = inputControls, Margin = new Thickness(10), };
			var leftCommand = new ModalDialogCommand
				{
					Caption = Resources.Move_Dialog_Left,
					Placement = CommandPlacement.LeftBottom,
					Action = () => moveAction(MovementDirection.Backward),
				};
			var rightCommand = new ModalDialogCommand
				{
					Caption = Resources.Move_Dialog_Right,
					Placement = CommandPlacement.RightBottom,
					Action = () => moveAction(MovementDirection.Forward),
				};
			var buttonsPanel = new CommandsPanel { Commands = new[] { leftCommand, rightCommand }, Margin = new Thickness(10) };
			var mainPanel = new StackPanel { Children = { inputControlsPanel, buttonsPanel } };

			window.CreateContent(mainPanel);
			window.Show();
		}

		/// <summary>Перемещает робота на заданное расстояние в указанном направлении.</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="movementDistance">Расстояние для перемещения.</param>
		/// <param name="movementDirection">Направление перемещения.</param>
		public static void RobotMove(MainViewModel viewModel, Distance movementDistance, MovementDirection movementDirection)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(movementDistance != Distance.Unknown);

			// The hardware call runs through RunAsync, and any exception is routed to
			// ShowErrorMessage. The finally block always restores the done state, even when Move
			// throws.
			Action action = () =>
				{
					viewModel.SetState("Moving");
					try
					{
						viewModel.Hardware.Engine.Move(movementDistance, movementDirection);
					}
					finally
					{
						viewModel.SetDoneState();
					}
				};

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion

		#region Rotate

		/// <summary>Команда "Развернуться на угол".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="message">Текстовое сообщение.</param>
		/// <param name="invalidAngleMessage">Сообщение с некорректном угле поворота.</param>
		/// <param name="action">Действие поворота.</param>
		/// <param name="contentMinWidth">Минимальная ширина элементов управления.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowRotationDialog(MainViewModel viewModel, string message, string invalidAngleMessage,
			Action<Angle, RotationDirection> action, int contentMinWidth = 0)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(message.MessageIsValid());
			Contract.Requires(invalidAngleMessage.MessageIsValid());
			Contract.Requires(action != null);
			Contract.Requires(contentMinWidth >= 0);

			var settings = new SettingsViewModel(viewModel.Options, viewModel.UsingMeasures);
			var window = viewModel.CreateModalDialog(Resources.Rotate_Dialog_Title, settings);
			window.ModalDialog.Caption = message.AddMargin(new Margin(bottom: 10));
			window.MinWidth = window.Content.MinWidth(contentMinWidth);

			// The angle starts as Unknown, so pressing the button before any value is entered
			// shows invalidAngleMessage instead of rotating.
			RobotAngleData angleData = new RobotAngleData(Angle.Unknown, RotationDirection.Left);
			Func<RobotAngleData> getAngle = () => angleData;
			Action<RobotAngleData> setAngle = d => angleData = d;
			Action rotateAction = () =>
				{
					// This checks only that an angle was entered; the validity of the other
					// settings in this dialog is not consulted here.
					if (!angleData.Angle.IsUnknown)
					{
						// NOTE: иначе диалоговое окно перекрывает окно "Выполняется"
						window.ModalDialog.Hide();
						action(angleData.Angle, angleData.RotationDirection);
					}
					else
					{
						invalidAngleMessage.ShowMessage(Resources.ErrorTitle_InputData, MessageBoxImage.Exclamation);
					}
				};

			var inputControls = new[]
				{
					new SettingViewModel(
						x =>
							{
								// The sign of the entered value encodes the direction. For
								// example, -90 becomes a 90 unit angle turning Right and 90
								// becomes Left, while the angle itself is always stored
								// non-negative.
								var angle = settings.UsingMeasures.GetAngle(Math.Abs(x));
								var direction = x < 0 ? RotationDirection.Right : RotationDirection.Left;
								setAngle(new RobotAngleData(angle, direction));
							},
						() =>
							{
								var value = getAngle().Angle.Get(settings.UsingMeasures.AngleMeasure);
								// This reverses the split made by the setter: a Right turn of 90
								// is shown again as -90, so the field keeps the sign the user
								// typed.
								var sign = getAngle().RotationDirection == RotationDirection.Right ? -1 : 1;
								return sign * value;
							})
						{
							// The extended angle units are used, and the control starts on the
							// unit at index 1 of that list.
							UnitsSource = settings.UsingMeasures.AngleMeasureInfo.GetExtendedUnits(),
							Caption = Resources.Rotate_Dialog_Label,
							IsCommonUnitsSource = true,
							SelectedUnitsIndex = 1
						}
				};
			var inputControlsPanel = new SettingsControl { ItemsSource = inputControls, Margin = new Thickness(10), };
			var rotateCommand = new ModalDialogCommand
				{
					Caption = Resources.Rotate_Dialog_Title,
					Placement = CommandPlacement.CenterBottom,
					Action = rotateAction,
				};
			var buttonsPanel = new CommandsPanel { Commands = new[] { rotateCommand }, Margin = new Thickness(10) };
			var mainPanel = new StackPanel { Children = { inputControlsPanel, buttonsPanel } };

			window.CreateContent(mainPanel);
			window.Show();
		}

		/// <summary>Поворачивает робота на указанный угол.</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="rotationAngle">Угол поворота.</param>
		/// <param name="rotationDirection">Направление поворота.</param>
		public static void RobotRotate(MainViewModel viewModel, Angle rotationAngle, RotationDirection rotationDirection)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(!rotationAngle.IsUnknown);
			Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			// As in RobotMove, the finally block restores the done state whether the rotation or
			// the measurement fails.
			Action action = () =>
				{
					viewModel.SetState("Rotating");
					try
					{
						// Any angle of a full turn or more does not rotate by that amount. It runs
						// the full-turn time measurement in the given direction instead, so
						// entering 360 degrees or 720 degrees gives the same measurement.
						if (rotationAngle < Angle.FullTurn)
						{
							viewModel.Hardware.Engine.Rotate(rotationAngle, rotationDirection);
						}
						else
						{
							viewModel.Hardware.MeasureFullTurnTime(viewModel.Options, rotationDirection);
						}
					}
					finally
					{
						viewModel.SetDoneState();
					}
				};

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion

		#region Detect obstacle

		/// <summary>Команда "Определить расстояние до препятствия".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="messageDetectedTemplate">Шаблон сообщения c найденным препятствием.</param>
		/// <param name="messageNotDetected">Сообщение, что препятствие не найдено.</param>
		/// <param name="obstacleDistanse">Расстояние до препятствия.</param>
		/// <param name="valueMaxDigits">Максимальное число значащих разрядов отображаемого значения</param>
		public static void ShowDetectedObstacleDialog(MainViewModel viewModel, string messageDetectedTemplate, string messageNotDetected,
			Distance obstacleDistanse, int valueMaxDigits)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(messageDetectedTemplate.TemplateIsValid(paramCount: 2));
			Contract.Requires(messageNotDetected.MessageIsValid());
			Contract.Requires(valueMaxDigits >= 0);

			// An Unknown distance means no obstacle was found, and then the template is not
			// formatted at all. Otherwise the template gets exactly two arguments: the distance
			// with units and the sensor location.
			string message = obstacleDistanse.IsUnknown
				? messageNotDetected
				: string.Format(messageDetectedTemplate,
					obstacleDistanse.GetValueWithUnits(viewModel.UsingMeasures.DistanceMeasureInfo, valueMaxDigits),
					ApplicationHelper.GetLocationStringMeasures(viewModel.Hardware.Sensor.Location, viewModel.UsingMeasures, valueMaxDigits));
			message.ShowMessageAsInformation(viewModel.Hardware.Name);
		}

		/// <summary>Определяет расстояние до препятствия.</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="detectionDoneAction">Действие по окончанию определения.</param>
		public static void RobotDetectObstacle(MainViewModel viewModel, Action<Distance> detectionDoneAction)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(detectionDoneAction != null);

			// The dispatcher is captured here, on the calling thread, because the action below
			// runs through RunAsync and has to hand its result back to the UI thread.
			var dispatcher = Application.Current.Dispatcher;
			Action action = () =>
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
					// This runs after the finally block, so the done state is already set when the
					// callback sees the distance. If DetectObstacle throws, the callback is never
					// invoked and the exception goes to ShowErrorMessage instead.
					dispatcher.Invoke(detectionDoneAction, obstacleDistance);
				};

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion

		#region EngineRun

		/// <summary>Команда "Количество тиков одного из двигателей для выполнения пробега длиной 1 м".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		public static void RobotMeasureWheelRunDistance(MainViewModel viewModel)
		{
			Contract.Requires(viewModel != null);

			// This measurement reports the state "Moving" rather than a separate state, because it
			// drives the wheels.
			Action action = () =>
				{
					viewModel.SetState("Moving");
					try
					{
						viewModel.Hardware.MeasureWheelRunDistance(viewModel.Options);
					}
					finally
					{
						viewModel.SetDoneState();
					}
				};

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion

		#region FullTurnTime

		/// <summary>Показывает диалоговое окно выбора направления измерения оборота.</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="message">Текстовое сообщение.</param>
		/// <param name="action">Действие определения оборота.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowRotationDirectionDialog(MainViewModel viewModel, string message, Action<RotationDirection> action)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(message.MessageIsValid());
			Contract.Requires(action != null);

			// This dialog has no view model content; its only inputs are the two direction
			// buttons, and each of them closes it through ModalDialogOk before acting.
			var window = viewModel.CreateModalDialog(Resources.Rotate_Dialog_Title, null);
			window.ModalDialog.Caption = message.AddMargin(new Margin(bottom: 10));
			var leftCommand = new ModalDialogCommand
				{
					Caption = Resources.Rotate_Dialog_Left,
					Placement = CommandPlacement.LeftBottom,
					Action =
						() => window.ModalDialogOk(() => action(RotationDirection.Left)),
				};
			var rightCommand = new ModalDialogCommand
				{
					Caption = Resources.Rotate_Dialog_Right,
					Placement = CommandPlacement.RightBottom,
					Action =
						() => window.ModalDialogOk(() => action(RotationDirection.Right)),
				};
			var buttonsPanel = new CommandsPanel { Commands = new[] { leftCommand, rightCommand }, Margin = new Thickness(10) };

			window.CreateContent(buttonsPanel);
			window.Show();
		}

		/// <summary>Команда "Определить время полного оборота".</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		/// <param name="rotationDirection">Направление полного оборота.</param>
		public static void RobotMeasureFullTurnTime(MainViewModel viewModel, RotationDirection rotationDirection)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection));

			// This is the same work as the full-turn branch of RobotRotate, reached without
			// choosing an angle.
			Action action = () =>
				{
					viewModel.SetState("Rotating");
					try
					{
						viewModel.Hardware.MeasureFullTurnTime(viewModel.Options, rotationDirection);
					}
					finally
					{
						viewModel.SetDoneState();
					}
				};

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion
		
		#region Stop

		/// <summary>Команда "Остановить робота"</summary>
		/// <param name="viewModel">Модель представления окна.</param>
		public static void RobotStop(MainViewModel viewModel)
		{
			Contract.Requires(viewModel != null);

			// Stop sets no busy or done state, so it never hides or overrides the state text of an
			// operation that is still running.
			Action action = () => viewModel.Hardware.Engine.Stop();

			action.RunAsync(viewModel.ShowErrorMessage);
		}

		#endregion

		/// <summary>Метод общего действия получения имени файла для настроек.</summary>
		/// <typeparam name="TDialog">Тип диалога.</typeparam>
		/// <param name="title">Заголовок окна.</param>
		/// <param name="optionsExtension">Расширение файла с настройками.</param>
		/// <param name="optionsFilterName">Имя фильтра файла с настройками.</param>
		/// <param name="allFilterName">Имя фильтра "все файлы".</param>
		/// <param name="filename">Имя файла.</param>
		/// <returns>True - успех.</returns>
		public static bool ShowOptionsFileDialog<TDialog>(string title, string optionsExtension,
			string optionsFilterName, string allFilterName, out string filename)
			where TDialog : FileDialog, new()
		{
			Contract.Requires(title.MessageIsValid());
			Contract.Requires(optionsExtension.FileExtensionIsValid());
			Contract.Requires(optionsFilterName.MessageIsValid());
			Contract.Requires(allFilterName.MessageIsValid());

			FileDialog dialog = new TDialog
			{
				Title = title,
				AddExtension = true,
				DefaultExt = optionsExtension,
				CheckFileExists = true,
				CheckPathExists = true,
				ValidateNames = true,
				Filter = string.Format("{0}|*.{1}|{2}|*.*", optionsFilterName, optionsExtension, allFilterName)
			};

			var result = dialog.ShowDialog();

			filename = result == true ? dialog.FileName : null;

			return result == true;
		}

		/// <summary>Отображает информацию о программе.</summary>
		/// <param name="viewModel">Модель основного представления программы.</param>
		/// <param name="title">Заголовок сообщения.</param>
		/// <param name="pluginsInfo">Информация о подключаемых модулях оборудования.</param>
		[SuppressMessage("Microsoft.Reliability", "CA2000:Ликвидировать объекты перед потерей области")]
		public static void ShowAboutDialog(MainViewModel viewModel, string title, IEnumerable<HardwarePluginInfo> pluginsInfo)
		{
			Contract.Requires(viewModel != null);
			Contract.Requires(title.MessageIsValid());
			Contract.Requires(pluginsInfo != null);

			var dialog = viewModel.CreateModalDialogOk(title, new AboutView(pluginsInfo));

			dialog.Show();
		}
	}
}
