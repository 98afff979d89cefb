/*
 * Extension and static helpers that build the main window's commands and dialogs for driving a
 * hardware test robot: connecting, settings, measure units, moving, rotating, obstacle detection,
 * calibration runs, options import and export, and an about box. Each Create method wraps an
 * action, and in most cases a canExecute predicate based on the view model's connection state, in
 * a DelegateCommand. Dialog methods build a content view model, place it on
 * viewModel.Window.ModalDialog and pass the confirmed values to a Robot method. Robot methods
 * store last-used values in RobotSavedData.Instance and queue hardware work through
 * HardwareDispatcher.InvokeAsync, usually between SetState and SetDoneState.
 */
#region Using directives
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using SelreNor.Raise.Hardware;
using SelreNor.Raise.Measures;
using SelreNor.Raise.Presentation;
using SelreNor.Raise.Presentation.Controls;
using SelreNor.Raise.Presentation.Names;
using SelreNor.Raise.Presentation.Rules;
using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.Raise.Presentation.ViewModel.Extensions;
using SelreNor.Raise.Presentation.ViewModel.Specialized;
using SelreNor.RaiseHardwareTest.Hardware;
using SelreNor.RaiseHardwareTest.Properties;
#endregion


namespace SelreNor.RaiseHardwareTest.ViewModel.Extensions
{
	/// <summary>
	/// Every method takes the MainViewModel it acts on; none of them keeps state of its own between
	/// calls.
	/// </summary>
	internal static class MainViewModelExtensions
	{
		#region Delegates

		/// <summary>
		/// Callback from the caller that builds the settings dialog's input controls;
		/// ShowSettingsDialog assigns its result to settings.InputControls before the dialog is
		/// created.
		/// </summary>
		public delegate ObservableCollection<SettingViewModel> CreateInputControlsFunc(SettingsViewModel viewModel);

		/// <summary>
		/// Callback from the caller whose result becomes the settings dialog's Commands.
		/// </summary>
		public delegate ObservableCollection<CommandViewModel> CreateSettingsCommandsFunc(SettingsViewModel viewModel);

		#endregion


		#region State

		/// <summary>
		/// Builds the window header, adding the hardware name only for a selected device that is
		/// neither disconnected nor connecting.
		/// </summary>
		public static string GetHeaderString(this MainViewModel viewModel)
		{
			var selectedHardware = viewModel.HardwareSelector.SelectedHardware;
			// For example, DisplayName "Test" with a connected device named "X" gives "Test - X";
			// with no selection, or while connecting, it gives just "Test".
			var hardwareNameString = selectedHardware != null && !viewModel.IsDisconnected && !viewModel.IsConnecting ? string.Format(" - {0}", selectedHardware.Name) : string.Empty;
			return viewModel.DisplayName + hardwareNameString;
		}

		#endregion


		#region Options

		public static void ImportOptions(this MainViewModel viewModel, string filename)
		{
			// Options may only be replaced while disconnected; in any other state the call throws
			// and the current options stay unchanged.
			if (!viewModel.IsDisconnected)
				throw new InvalidOperationException("Cannot import options, while not in Disconnected state.");

			viewModel.Options = HardwareOptionsHelper.Load(filename);
			// The hardware is reset after the loaded options are assigned, which is the reverse of
			// the order ShowSettingsDialog uses.
			viewModel.ResetHardware();
		}

		/// <summary>
		/// Has no state check, so the current Options can be saved while connected.
		/// </summary>
		public static void ExportOptions(this MainViewModel viewModel, string filename)
		{
			HardwareOptionsHelper.Save(viewModel.Options, filename);
		}

		#endregion


		#region Commands

		/// <summary>
		/// Returns connect, disconnect, settings and measures in that order;
		/// measureSelectorsMinWidth only reaches the measures dialog's selectors.
		/// </summary>
		public static ObservableCollection<CommandViewModel> CreateCommands(this MainViewModel viewModel, Window ownerWindow, CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands, int measureSelectorsMinWidth = 0)
		{
			return new ObservableCollection<CommandViewModel>(new[]
			{
				CreateConnectCommand(viewModel, Resources.Command_Name_Connect),
				CreateDisconnectCommand(viewModel, Resources.Command_Name_Disconnect),

				CreateSettingsCommand(
					viewModel, Resources.Command_Name_Settings, Resources.Settings_Title,
					ownerWindow, createInputControls, createSettingsCommands),
				CreateMeasuresCommand(
					viewModel, Resources.Command_Name_Measures, Resources.Measures_Title, Resources.Measures_DefaultsConfirmation,
					measureSelectorsMinWidth),
			});
		}

		/// <summary>
		/// Returns six labeled commands. labelMinWidth goes to every one of them, and the move and
		/// rotate commands also get their dialog content minimum widths.
		/// </summary>
		public static ObservableCollection<LabeledCommandViewModel> CreateLabeledCommands(this MainViewModel viewModel, int labelMinWidth = 0, int moveForwardMinWidth = 0, int rotateMinWidth = 0)
		{
			return new ObservableCollection<LabeledCommandViewModel>(new[]
			{
				CreateStopCommand(
					viewModel, Resources.LabeledCommand_Name_Stop, Resources.LabeledCommand_Description_Stop,
					labelMinWidth),
				CreateMoveCommand(
					viewModel, Resources.LabeledCommand_Name_Move, Resources.LabeledCommand_Description_Move,
					labelMinWidth, moveForwardMinWidth),
				CreateRotateCommand(
					viewModel, Resources.LabeledCommand_Name_Rotate, Resources.LabeledCommand_Description_Rotate,
					labelMinWidth, rotateMinWidth),
				CreateDetectObstacleCommand(
					viewModel, Resources.LabeledCommand_Name_DetectObstacle, Resources.LabeledCommand_Description_DetectObstacle,
					labelMinWidth),
				CreateWheelRunDistanceCommand(
					viewModel, Resources.LabeledCommand_Name_WheelRunDistance, Resources.LabeledCommand_Description_WheelRunDistance,
					labelMinWidth),
				CreateFullTurnTachoCommand(
					viewModel, Resources.LabeledCommand_Name_FullTurnTacho, Resources.LabeledCommand_Description_FullTurnTacho,
					labelMinWidth)
			});
		}

		public static CommandViewModel CreateConnectCommand(this MainViewModel viewModel, string displayName)
		{
			Action<object> action = p => viewModel.ConnectHardware();
			// Connecting needs both the disconnected state and detected plugged-in hardware.
			Predicate<object> canExecute = p => viewModel.IsDisconnected && viewModel.PluginedHardwareFound;
			var command = new DelegateCommand(action, canExecute);
			return new CommandViewModel(displayName, command);
		}

		public static CommandViewModel CreateDisconnectCommand(this MainViewModel viewModel, string displayName)
		{
			Action<object> action = p => viewModel.DisconnectHardware();
			// Disconnect is enabled only in the connected state, so it is unavailable while
			// connecting.
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new CommandViewModel(displayName, command);
		}

		public static CommandViewModel CreateSettingsCommand(this MainViewModel viewModel, string displayName, string settingsDisplayName, Window ownerWindow, CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands)
		{
			Action<object> action = p => ShowSettingsDialog(viewModel, settingsDisplayName, ownerWindow, createInputControls, createSettingsCommands);
			// Settings can be opened only while disconnected, so options are never edited during a
			// connection.
			Predicate<object> canExecute = p => viewModel.IsDisconnected;
			var command = new DelegateCommand(action, canExecute);
			return new CommandViewModel(displayName, command);
		}

		/// <summary>
		/// The dialog edits a SettingsViewModel built over the current Options. The accept callback
		/// applies the result, the second callback reports settings.IsValid, and the third shows
		/// settings.GetErrors() under the input-data error title.
		/// </summary>
		public static void ShowSettingsDialog(MainViewModel viewModel, string displayName, Window ownerWindow, CreateInputControlsFunc createInputControls, CreateSettingsCommandsFunc createSettingsCommands)
		{
			var settings = new SettingsViewModel(displayName, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);
			settings.InputControls = createInputControls(settings);
			var dialog = new DialogViewModel(settings,
				d =>
				{
					// Comparing with Equals means the hardware is reset and Options replaced only
					// when the edited options actually differ.
					if (!viewModel.Options.Equals(settings.Options))
					{
						viewModel.ResetHardware();
						viewModel.Options = settings.Options;
					}
				},
				d => settings.IsValid,
				d => d.ShowMessage(settings.GetErrors(), Resources.ErrorTitle_InputData, false));

			dialog.Commands = createSettingsCommands(settings);

			// Binds the window's height, width and maximized state to three Settings.Default keys;
			// the stored width and height are passed to ModelWindow.Show as the initial size.
			var windowSupportProvider = new WindowSupportProvider(Settings.Default,
				"SettingsWindow_Height",
				"SettingsWindow_Width",
				"SettingsWindow_IsMaximized");
			ModelWindow.Show(dialog, ModelWindowShowModeValues.Dialog, ownerWindow, Settings.Default.SettingsWindow_Width, Settings.Default.SettingsWindow_Height, false, WindowStartupLocation.CenterOwner,
				window =>
				{
					windowSupportProvider.AddSupportForWindow(window);
					// Saving the size on close and then detaching means the next settings dialog
					// opens at the size the user left.
					window.Closed += (s, ev) =>
					{
						windowSupportProvider.SaveWindowSize();
						windowSupportProvider.RemoveSupportForWindow();
					};
					window.Icon = ApplicationHelper.Icon;
				});
		}

		public static CommandViewModel CreateMeasuresCommand(this MainViewModel viewModel, string displayName, string dialogCaption, string dialogDefaultsConfirmation, int selectorsMinWidth = 0)
		{
			Action<object> action = p => ShowMeasureSettingsDialog(viewModel, dialogCaption, dialogDefaultsConfirmation, selectorsMinWidth);
			// Has no canExecute predicate, so measure units can be changed in any connection
			// state.
			var command = new DelegateCommand(action);
			return new CommandViewModel(displayName, command);
		}

		/// <summary>
		/// Does nothing when the view model has no window. The selections live only in
		/// SelectMeasuresViewModel until OK copies SelectedMeasures into UsingMeasures.
		/// </summary>
		public static void ShowMeasureSettingsDialog(MainViewModel viewModel, string caption, string defaultsConfirmation, int selectorsMinWidth = 0)
		{
			var window = viewModel.Window;
			if (window != null)
			{
				var contentViewModel = new SelectMeasuresViewModel(viewModel.UsingMeasures)
				{
					SelectorsMinWidth = selectorsMinWidth,
					DistanceMeasureLabel = Resources.Measures_Distance,
					TimeMeasureLabel = Resources.Measures_Time,
					AngleMeasureLabel = Resources.Measures_Angle
				};


				window.ModalDialog = new ModalDialogViewModel(string.Empty, caption,
					ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.FourModal,
						new string[] { ButtonNames.OK, ButtonNames.Defaults, ButtonNames.Cancel },
						new Action[]
						{
							() =>
								window.ModalDialogOk(() =>
									viewModel.UsingMeasures = contentViewModel.SelectedMeasures),
							() =>
							{
								// Defaults resets the selectors only after confirmation. The
								// dialog stays open and UsingMeasures is unchanged until OK.
								if (MessageHelper.AskConfirmation(defaultsConfirmation, caption, MessageBoxImage.Question))
								{
									contentViewModel.SetDefaults();
								}
							},
							window.ModalDialogCancel
						}));
				window.ModalDialog.DialogContent = contentViewModel;

				window.ModalDialog.Show();
			}
		}

		public static LabeledCommandViewModel CreateMoveCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0, int dialogContentMinWidth = 0)
		{
			// The 2 is the number of digits the distance box rounds its displayed value to.
			Action<object> action = p => ShowMovementDistanceDialog(viewModel, Resources.Move_Dialog_Title, 2,
					(distance, direction) => RobotMove(viewModel, distance, direction), dialogContentMinWidth);
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Does nothing without a window. The local distance is captured by the control's getter
		/// and setter, so edits in the box are what moveAction later sends.
		/// </summary>
		public static void ShowMovementDistanceDialog(MainViewModel viewModel, string message, int valueMaxDigits, Action<Distance, MovementDirection> action, int contentMinWidth = 0)
		{
			var window = viewModel.Window;
			if (window != null)
			{
				var settings = new SettingsViewModel(string.Empty, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);

				// Starts from the last distance moved, or Options.WheelRunDistance when nothing
				// has been saved yet.
				var distance = RobotSavedData.Instance.MoveForwardDistance ?? viewModel.Options.WheelRunDistance;

				settings.InputControls.Add(CreateMovementDistanceControl(settings, valueMaxDigits, 0,
					() => distance, d => distance = d));

				Action<MovementDirection> moveAction = direction =>
				{
					// A valid entry hides the dialog before the move is queued; an invalid one
					// shows the errors and leaves the dialog open for correction.
					if (settings.IsValid)
					{
						window.ModalDialog.Hide();
						action(distance, direction);
					}
					else
					{
						MessageHelper.ShowMessage(settings.GetErrors(), Resources.ErrorTitle_InputData, MessageBoxImage.Exclamation);
					}
				};

				// Forward and Backward share moveAction and differ only in the direction passed.
				window.ModalDialog = new ModalDialogViewModel(string.Empty, message,
					ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.FourModal,
						new string[] { Resources.Button_MoveForward, Resources.Button_MoveBackward, ButtonNames.Cancel },
						new Action[]
						{
							() => moveAction(MovementDirection.Forward),
							() => moveAction(MovementDirection.Backward),
							window.ModalDialogCancel
						}));
				window.ModalDialog.DialogContent = settings;
				window.ModalDialog.DialogContentMinWidth = contentMinWidth;

				window.ModalDialog.Show();
			}
		}

		/// <summary>
		/// Typed text is parsed in the current distance measure and converted to a Distance. The
		/// displayed text is the current distance expressed in that measure and rounded by
		/// GetRoundedDistanceValue to valueMaxDigits.
		/// </summary>
		public static SettingViewModel CreateMovementDistanceControl(SettingsViewModel viewModel, int valueMaxDigits, int labelMinWidth, Func<Distance> getDistance, Action<Distance> setDistance)
		{
			var distancePicker = new DoubleMeasureSettingBoxViewModel<DistanceRule, IDistanceMeasure>(
				Resources.Move_Dialog_InvalidDistance, Resources.Move_Dialog_EmptyDistance, viewModel.UsingMeasures.DistanceMeasure,
				value => setDistance(viewModel.UsingMeasures.GetDistance(value)),
				() => ApplicationHelper.GetRoundedDistanceValue(getDistance().Get(viewModel.UsingMeasures.DistanceMeasure), valueMaxDigits).ToString())
			{
				LabelText = Resources.Move_Dialog_DistanceLabel,
				LabelMinWidth = labelMinWidth,
				MeasureText = viewModel.UsingMeasures.DistanceMeasureText
			};
			return distancePicker;
		}

		public static void RobotMove(MainViewModel viewModel, Distance movementDistance, MovementDirection movementDirection)
		{
			// Saved before the work is queued, so the next move dialog opens with this distance
			// even if the move fails.
			RobotSavedData.Instance.MoveForwardDistance = movementDistance;

			HardwareDispatcher.InvokeAsync(viewModel,
				() =>
				{
					// The state is set inside the queued work, and the finally block restores the
					// done state even when Move throws.
					viewModel.SetState("Moving");
					try
					{
						viewModel.Hardware.Engine.Move(movementDistance, movementDirection);
					}
					finally
					{
						viewModel.SetDoneState();
					}
				});
		}

		public static LabeledCommandViewModel CreateRotateCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0, int dialogContentMinWidth = 0)
		{
			Action<object> action = p => ShowRotationDialog(viewModel,
					Resources.Rotate_Dialog_Title, Resources.Rotate_Dialog_InvalidAngle,
					(angle, direction) => RobotRotate(viewModel, angle, direction), dialogContentMinWidth);
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Does nothing without a window. angleData starts from the saved angle and direction and
		/// is replaced whenever the slider changes.
		/// </summary>
		public static void ShowRotationDialog(MainViewModel viewModel, string message, string invalidAngleMessage, Action<Angle, RotationDirection> action, int contentMinWidth = 0)
		{
			var window = viewModel.Window;
			if (window != null)
			{
				var settings = new SettingsViewModel(string.Empty, viewModel.Options, viewModel.UsingMeasures, Resources.Measures_ShortName_Tacho);
				var angleData = new RobotAngleData(RobotSavedData.Instance.RotateAngle, RobotSavedData.Instance.RotateDirection);

				settings.InputControls.Add(CreateRotationControl(settings, 0,
					() => angleData, d => angleData = d));

				window.ModalDialog = new ModalDialogViewModel(string.Empty, message,
					ModalDialogViewModel.DialogButtons.OkCancel,
					ModalDialogViewModel.CreateCommands(new Action[]
					{
						() =>
						{
							// Only a known angle is accepted; an unknown one shows
							// invalidAngleMessage and keeps the dialog open.
							if (!angleData.Angle.IsUnknown)
							{
								window.ModalDialog.Hide();
								action(angleData.Angle, angleData.RotationDirection);
							}
							else
								MessageHelper.ShowMessage(invalidAngleMessage, Resources.ErrorTitle_InputData, MessageBoxImage.Exclamation);
						},
						() => { window.ModalDialogCancel(); }
					}));
				window.ModalDialog.DialogContent = settings;
				window.ModalDialog.DialogContentMinWidth = contentMinWidth;

				window.ModalDialog.Show();
			}
		}

		/// <summary>
		/// Maps a signed slider value to an angle and direction: negative means left, positive or
		/// zero means right, and the magnitude is the angle in the current angle measure.
		/// </summary>
		public static SettingViewModel CreateRotationControl(SettingsViewModel viewModel, int labelMinWidth, Func<RobotAngleData> getAngle, Action<RobotAngleData> setAngle)
		{
			// If a full turn reads 360 in the current measure, the slider spans -360 to 360 in
			// steps of 15, which is a 24th of a turn.
			var angleMaxValue = Angle.FullTurn.Get(viewModel.UsingMeasures.AngleMeasure);
			var managedTurningPicker = new SliderSettingViewModel(value =>
				{
					// For example, a slider value of -90 becomes a 90 angle with direction Left,
					// and reading that data back gives -90 again.
					var angle = viewModel.UsingMeasures.GetAngle(Math.Abs(value));
					var direction = value < 0 ? RotationDirection.Left : RotationDirection.Right;
					setAngle(new RobotAngleData(angle, direction));
				}, () =>
				{
					var angleData = getAngle();
					var directionFactor = angleData.RotationDirection == RotationDirection.Left ? -1 : 1;
					return directionFactor * angleData.Angle.Get(viewModel.UsingMeasures.AngleMeasure);
				})
			{
				LabelText = Resources.Rotate_Dialog_AngleLabel,
				Minimum = -1 * angleMaxValue,
				Maximum = 1 * angleMaxValue,
				ValueStep = angleMaxValue / 24,
				ValueFormat = viewModel.UsingMeasures.GetAngleTemplateString() + viewModel.UsingMeasures.AngleMeasureText
			};

			return managedTurningPicker;
		}

		public static void RobotRotate(MainViewModel viewModel, Angle rotationAngle, RotationDirection rotationDirection)
		{
			// The angle and direction are saved before dispatch so the next rotation dialog
			// reopens with them.
			RobotSavedData.Instance.RotateAngle = rotationAngle;
			RobotSavedData.Instance.RotateDirection = rotationDirection;

			HardwareDispatcher.InvokeAsync(viewModel,
				() =>
				{
					viewModel.SetState("Rotating");
					try
					{
						// Angles below a full turn rotate directly. A full turn or more, which the
						// slider reaches only at either end, runs the full-turn timing measurement
						// in that direction instead.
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
				});
		}

		public static LabeledCommandViewModel CreateDetectObstacleCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			// No input dialog comes first: detection starts at once, and the result dialog is
			// shown when it finishes.
			Action<object> action = p => RobotDetectObstacle(viewModel, obstacleDistance =>
				ShowDetectedObstacleDialog(viewModel, Resources.DetectObstacle_DetectedTemplate, Resources.DetectObstacle_NotDetected,
				obstacleDistance, 2));
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		public static void ShowDetectedObstacleDialog(MainViewModel viewModel, string messageDetectedTemplate, string messageNotDetected, Distance obstacleDistanse, int valueMaxDigits)
		{
			// An unknown distance gives the not-detected text. Otherwise the template gets the
			// rounded value as {0} and the measure text as {1}.
			var message = obstacleDistanse.IsUnknown ? messageNotDetected :
				string.Format(messageDetectedTemplate,
					ApplicationHelper.GetRoundedDistanceValue(obstacleDistanse.Get(viewModel.UsingMeasures.DistanceMeasure), valueMaxDigits), viewModel.UsingMeasures.DistanceMeasureText);
			var caption = viewModel.DisplayName;
			viewModel.ShowMessage(message, caption, false);
		}

		public static void RobotDetectObstacle(MainViewModel viewModel, Action<Distance> detectionDoneAction)
		{
			// Captured on the calling thread before queuing, so the result callback can be run
			// back on that dispatcher once the hardware work finishes.
			Dispatcher mainDispatcher = Dispatcher.CurrentDispatcher;
			HardwareDispatcher.InvokeAsync(viewModel,
				() =>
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
					// Runs after the finally block, so when DetectObstacle throws the done state
					// is still set but the callback is not run.
					mainDispatcher.Invoke(detectionDoneAction, obstacleDistance);
				});
		}

		public static LabeledCommandViewModel CreateWheelRunDistanceCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Action<object> action = p => RobotMeasureWheelRunDistance(viewModel);
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Uses the "Moving" state while the wheel run distance is measured with the current
		/// Options.
		/// </summary>
		public static void RobotMeasureWheelRunDistance(MainViewModel viewModel)
		{
			HardwareDispatcher.InvokeAsync(viewModel,
				() =>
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
				});
		}

		public static LabeledCommandViewModel CreateFullTurnTachoCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Action<object> action = p =>
				{
					// The template gets a line break as {0} and the current left and right
					// full-turn tacho values as {1} and {2}.
					var message = string.Format(Resources.Main_RotationDirectionDialogTemplate, Environment.NewLine, viewModel.Options.LeftTurnTacho, viewModel.Options.RightTurnTacho);
					Action<RotationDirection> rotateAction = rotationDirection => RobotMeasureFullTurnTime(viewModel, rotationDirection);
					ShowRotationDirectionDialog(viewModel, message, rotateAction);
				};
			Predicate<object> canExecute = p => viewModel.IsConnected;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		/// <summary>
		/// Does nothing without a window. Left and Right each close the dialog through
		/// ModalDialogOk and pass their direction to action.
		/// </summary>
		public static void ShowRotationDirectionDialog(MainViewModel viewModel, string message, Action<RotationDirection> action)
		{
			var window = viewModel.Window;
			if (window != null)
			{
				window.ModalDialog = new ModalDialogViewModel(message, viewModel.DisplayName,
					ModalDialogViewModel.CreateButtons(ModalDialogViewModel.DialogMode.FourModal,
						new string[] { Resources.Button_LeftTurn, Resources.Button_RightTurn, ButtonNames.Cancel },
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
		/// Runs the same measurement as the full-turn branch of RobotRotate, without saving any
		/// angle or direction.
		/// </summary>
		public static void RobotMeasureFullTurnTime(MainViewModel viewModel, RotationDirection rotationDirection)
		{
			HardwareDispatcher.InvokeAsync(viewModel,
				() =>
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
				});
		}

		public static LabeledCommandViewModel CreateStopCommand(this MainViewModel viewModel, string displayName, string description = null, int labelMinWidth = 0)
		{
			Action<object> action = p => RobotStop(viewModel);
			// Stop is enabled only while the engine is running, whatever the connection state.
			Predicate<object> canExecute = p => viewModel.IsEngineRunning;
			var command = new DelegateCommand(action, canExecute);
			return new LabeledCommandViewModel(displayName, command)
			{
				Description = description,
				ButtonTextMinWidth = labelMinWidth
			};
		}

		public static void RobotStop(MainViewModel viewModel)
		{
			// Queued without SetState or SetDoneState, so stopping does not change the displayed
			// state.
			HardwareDispatcher.InvokeAsync(viewModel, () => viewModel.Hardware.Engine.Stop());
		}

		#endregion


		#region File commands

		/// <summary>
		/// Works for both save and open dialogs. ShowDialog returns a nullable bool, and only true
		/// counts as success; false or null yields a null filename and returns false.
		/// </summary>
		public static bool ShowOptionsFileDialog<TDialog>(string title, string optionsExtension, string optionsFilterName, string allFilterName, out string filename)
			where TDialog : Microsoft.Win32.FileDialog, new()
		{
			var dialog = new TDialog();
			dialog.DefaultExt = optionsExtension;
			dialog.Title = title;
			dialog.Filter = HardwareOptionsHelper.GetFilterString(optionsExtension, optionsFilterName, allFilterName);
			var result = dialog.ShowDialog() == true;
			filename = result ? dialog.FileName : null;
			return result;
		}

		public static CommandViewModel CreateExportOptionsCommand(this MainViewModel viewModel, string displayName)
		{
			var command = new DelegateCommand(p =>
				{
					string filename;
					// The success message is shown only after ExportOptions returns, so a failed
					// save shows no confirmation.
					if (ShowOptionsFileDialog<Microsoft.Win32.SaveFileDialog>(
						Resources.ExportOptions_Dialog_Title, "xml",
						Resources.Filter_Options, Resources.Filter_All, out filename))
					{
						viewModel.ExportOptions(filename);
						var caption = viewModel.DisplayName;
						var message = string.Format(Resources.ExportOptions_SuccessMessageTemplate, HardwareOptionsHelper.GetFileDisplayName(filename));
						viewModel.ShowMessage(message, caption, false);
					}
				});

			return new CommandViewModel(displayName, command);
		}

		public static CommandViewModel CreateImportOptionsCommand(this MainViewModel viewModel, string displayName)
		{
			Action<object> action = p =>
			{
				string filename;
				if (ShowOptionsFileDialog<Microsoft.Win32.OpenFileDialog>(
					Resources.ImportOptions_Dialog_Title, "xml",
					Resources.Filter_Options, Resources.Filter_All, out filename))
				{
					viewModel.ImportOptions(filename);
					var caption = viewModel.DisplayName;
					var message = string.Format(Resources.ImportOptions_SuccessMessageTemplate, HardwareOptionsHelper.GetFileDisplayName(filename));
					viewModel.ShowMessage(message, caption, false);
				}
			};
			// Import is allowed only while disconnected, the same condition ImportOptions checks
			// before it would throw.
			Predicate<object> canExecute = p => viewModel.IsDisconnected;
			var command = new DelegateCommand(action, canExecute);

			return new CommandViewModel(displayName, command);
		}

		public static CommandViewModel CreateAboutCommand(this MainViewModel viewModel, string displayName)
		{
			// The title is formatted once when the command is created, so a later change to
			// DisplayName is not reflected in it.
			var dialogTitle = string.Format(Resources.About_Dialog_TitleTemplate, viewModel.DisplayName);
			return new CommandViewModel(displayName, new DelegateCommand(
				p => ShowAboutDialog(viewModel, dialogTitle, ApplicationHelper.PluginsInfo)));
		}

		/// <summary>
		/// Does nothing without a window. The single Ok button is wired to ModalDialogCancel, so
		/// closing the about box runs no accept action.
		/// </summary>
		public static void ShowAboutDialog(MainViewModel viewModel, string title, System.Collections.Generic.IEnumerable<HardwarePluginInfo> pluginsInfo)
		{
			var aboutViewModel = new AboutViewModel(pluginsInfo,
				Resources.About_Dialog_ProductVersionTemplate, Release.VersionTemplate);
			var window = viewModel.Window;
			if (window != null)
			{
				window.ModalDialog = new ModalDialogViewModel(string.Empty, title,
					ModalDialogViewModel.DialogButtons.Ok, ModalDialogViewModel.CreateCommands(new Action[] { window.ModalDialogCancel }));
				window.ModalDialog.DialogContent = aboutViewModel;

				window.ModalDialog.Show();
			}
		}

		#endregion
	}
}
