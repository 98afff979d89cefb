/*
 * Builds the settings screen's input editors and commands for a SettingsViewModel from lists of
 * factory functions. Each editor gets a setter lambda that writes a parsed value into
 * viewModel.Options and a getter lambda that reads it back. Both lambdas read viewModel.Options
 * each time they run, so a replacement Options instance, such as the one the defaults command
 * creates, is picked up. CreateInputControls and CreateCommands run the default lists, while
 * GetInputControls and GetCommands accept any list. GetErrors collects the editors' validation
 * messages into one string.
 */
using System;
using System.Text;
using System.Linq;
using System.Collections.Generic;
using SelreNor.Raise.Measures;
using SelreNor.Raise.Presentation;
using SelreNor.Raise.Presentation.Names;
using SelreNor.Raise.Presentation.Rules;
using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.Raise.Presentation.ViewModel.Extensions;
using SelreNor.Raise.Presentation.ViewModel.Specialized;
using System.Collections.ObjectModel;

namespace SelreNor.RaiseHardwareTest.ViewModel.Extensions
{
  internal static class SettingsViewModelExtensions
  {

    #region Variables
    /// <summary>
    /// This is the common shape of an editor factory. Factories that need extra arguments are
    /// wrapped in lambdas so they fit it.
    /// </summary>
    public delegate SettingViewModel CreateControlFunc(SettingsViewModel viewModel, Int32 labelMinWidth);

    /// <summary>
    /// The order of this list is the order of the editors on screen; it has eleven entries. The two
    /// distance factories are wrapped so that their valueMaxDigits is fixed at 2.
    /// </summary>
    public readonly static ReadOnlyCollection<CreateControlFunc> CreateInputControlFunctions =
      (new List<CreateControlFunc>()
      {
        CreateComPortControl,
        (viewModel, labelMinWidth) => CreateObstacleDistanceControl(viewModel, 2, labelMinWidth),
        (viewModel, labelMinWidth) => CreateWheelRunDistanceControl(viewModel, 2, labelMinWidth),
        CreateLeftTurnTachoControl,
        CreateRightTurnTachoControl,
        CreateSupposedPowerControl,
        CreateWheelBalanceControl,
        CreateObstacleDetectionTimeControl,
        CreateWheelRunTimeControl,
        CreateLeftTurnTimeControl,
        CreateRightTurnTimeControl
      }).AsReadOnly();

    public delegate CommandViewModel CreateCommandFunc(SettingsViewModel viewModel);

    /// <summary>
    /// Holds the default command factories, which at present is just the one that restores default
    /// options.
    /// </summary>
    public readonly static ReadOnlyCollection<CreateCommandFunc> CreateCommandFunctions =
      (new List<CreateCommandFunc>()
      {
        CreateDefaultsCommand
      }).ToList().AsReadOnly();
    #endregion

    #region Public functions
    /// <summary>
    /// ToArray runs every factory once, in list order, so each call returns new editor view models.
    /// An empty list gives an empty array.
    /// </summary>
    public static IList<SettingViewModel> GetInputControls(this SettingsViewModel viewModel, Int32 labelMinWidth, IEnumerable<CreateControlFunc> createControlFunctions)
    {
      return createControlFunctions.Select(func => func(viewModel, labelMinWidth)).ToArray();
    }

    /// <summary>
    /// Wraps the default editors in an ObservableCollection so they can be bound to the view.
    /// </summary>
    public static ObservableCollection<SettingViewModel> CreateInputControls(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new ObservableCollection<SettingViewModel>(viewModel.GetInputControls(labelMinWidth, SettingsViewModelExtensions.CreateInputControlFunctions));
    }

    /// <summary>
    /// The COM port setter stores the parsed value, and the getter shows the current ComPort as
    /// text.
    /// </summary>
    public static SettingViewModel CreateComPortControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new ComPortSettingBoxViewModel(
          Properties.Resources.Settings_ComPort_Invalid,
          Properties.Resources.Settings_ComPort_Empty,
          value => viewModel.Options.ComPort = value,
          () => viewModel.Options.ComPort.ToString())
      {
        LabelText = Properties.Resources.Settings_ComPort_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.ComPortMeasureText
      };
    }

    /// <summary>
    /// The setter converts the entered value through UsingMeasures.GetDistance before storing it.
    /// The getter reads the stored distance through GetDistanceValue and rounds it with
    /// GetRoundedDistanceValue to valueMaxDigits before turning it into text.
    /// </summary>
    public static SettingViewModel CreateObstacleDistanceControl(this SettingsViewModel viewModel, Int32 valueMaxDigits, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<DistanceRule, IDistanceMeasure>(
        Properties.Resources.Settings_ObstacleDistance_Invalid,
        Properties.Resources.Settings_ObstacleDistance_Empty,
        viewModel.UsingMeasures.DistanceMeasure,
        value => viewModel.Options.ObstacleDistance = viewModel.UsingMeasures.GetDistance(value),
        () => ApplicationHelper.GetRoundedDistanceValue(
            viewModel.GetDistanceValue(x => x.ObstacleDistance),
            valueMaxDigits).ToString())
      {
        LabelText = Properties.Resources.Settings_ObstacleDistance_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.DistanceMeasureText
      };
    }

    /// <summary>
    /// Works like the obstacle distance editor but targets WheelRunDistance.
    /// </summary>
    public static SettingViewModel CreateWheelRunDistanceControl(this SettingsViewModel viewModel, Int32 valueMaxDigits, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<DistanceRule, IDistanceMeasure>(
        Properties.Resources.Settings_WheelRunDistance_Invalid,
        Properties.Resources.Settings_WheelRunDistance_Empty,
        viewModel.UsingMeasures.DistanceMeasure,
        value => viewModel.Options.WheelRunDistance = viewModel.UsingMeasures.GetDistance(value),
        () => ApplicationHelper.GetRoundedDistanceValue(
          viewModel.GetDistanceValue(x => x.WheelRunDistance),
          valueMaxDigits).ToString())
      {
        LabelText = Properties.Resources.Settings_WheelRunDistance_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.DistanceMeasureText
      };
    }

    /// <summary>
    /// Uses the view model's tacho unit text as the label next to the value.
    /// </summary>
    public static SettingViewModel CreateLeftTurnTachoControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new TachoSettingBoxViewModel(
        Properties.Resources.Settings_LeftTurnTacho_Invalid,
        Properties.Resources.Settings_LeftTurnTacho_Empty,
        value => viewModel.Options.LeftTurnTacho = value,
        () => viewModel.Options.LeftTurnTacho.ToString())
      {
        LabelText = Properties.Resources.Settings_LeftTurnTacho_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.TachoMeasureText
      };
    }

    public static SettingViewModel CreateRightTurnTachoControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new TachoSettingBoxViewModel(
        Properties.Resources.Settings_RightTurnTacho_Invalid,
        Properties.Resources.Settings_RightTurnTacho_Empty,
        value => viewModel.Options.RightTurnTacho = value,
        () => viewModel.Options.RightTurnTacho.ToString())
      {
        LabelText = Properties.Resources.Settings_RightTurnTacho_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.TachoMeasureText
      };
    }

    /// <summary>
    /// The slider runs from 5 to 100 in steps of 5, which gives 20 positions. Every one of those
    /// values fits in an SByte, so the cast in the setter keeps the value.
    /// </summary>
    public static SettingViewModel CreateSupposedPowerControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new SliderSettingViewModel(
        value => viewModel.Options.SupposedPower = (SByte)value,
        () => viewModel.Options.SupposedPower)
      {
        LabelText = Properties.Resources.Settings_SupposedPower_Label,
        LabelMinWidth = labelMinWidth,
        Minimum = 5,
        Maximum = 100,
        ValueMultiplier = 1,
        ValueStep = 5,
        ValueFormat = "{0:F0}%"
      };
    }

    /// <summary>
    /// The slider runs from 0.5 to 2 in steps of 0.05, which gives 31 positions. The setter narrows
    /// the slider's value to Single before storing it.
    /// </summary>
    public static SettingViewModel CreateWheelBalanceControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new SliderSettingViewModel(
        value => viewModel.Options.WheelBalance = (Single)value,
        () => viewModel.Options.WheelBalance)      
      {
        LabelText = Properties.Resources.Settings_WheelBalance_Label,
        LabelMinWidth = labelMinWidth,
        Minimum = 0.5,
        Maximum = 2,
        ValueMultiplier = 100,
        ValueStep = 0.05,
        ValueFormat = "{0:F0}%"
      };
    }

    /// <summary>
    /// The time editors pass the value through UsingMeasures.GetTime when storing it. Unlike the
    /// distance editors, they show the value without rounding.
    /// </summary>
    public static SettingViewModel CreateObstacleDetectionTimeControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
        Properties.Resources.Settings_ObstacleDetectionTime_Invalid,
        Properties.Resources.Settings_ObstacleDetectionTime_Empty,
        viewModel.UsingMeasures.TimeMeasure,
        value => viewModel.Options.ObstacleDetectionTime = viewModel.UsingMeasures.GetTime(value),
        () => viewModel.GetTimeValue(x => x.ObstacleDetectionTime).ToString())
      {
        LabelText = Properties.Resources.Settings_ObstacleDetectionTime_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.TimeMeasureText
      };
    }

    /// <summary>
    /// Works like the obstacle detection time editor but targets WheelRunTime.
    /// </summary>
    public static SettingViewModel CreateWheelRunTimeControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
        Properties.Resources.Settings_WheelRunTime_Invalid,
        Properties.Resources.Settings_WheelRunTime_Empty,
        viewModel.UsingMeasures.TimeMeasure,
        value => viewModel.Options.WheelRunTime = viewModel.UsingMeasures.GetTime(value),
        () => viewModel.GetTimeValue(x => x.WheelRunTime).ToString())
      {
        LabelText = Properties.Resources.Settings_WheelRunTime_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.TimeMeasureText
      };
    }

    /// <summary>
    /// Works like the obstacle detection time editor but targets LeftTurnTime.
    /// </summary>
    public static SettingViewModel CreateLeftTurnTimeControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
        Properties.Resources.Settings_LeftTurnTime_Invalid,
        Properties.Resources.Settings_LeftTurnTime_Empty,
        viewModel.UsingMeasures.TimeMeasure,
        value => viewModel.Options.LeftTurnTime = viewModel.UsingMeasures.GetTime(value),
        () => viewModel.GetTimeValue(x => x.LeftTurnTime).ToString())
      {
        LabelText = Properties.Resources.Settings_LeftTurnTime_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.TimeMeasureText
      };
    }

    /// <summary>
    /// Works like the obstacle detection time editor but targets RightTurnTime.
    /// </summary>
    public static SettingViewModel CreateRightTurnTimeControl(this SettingsViewModel viewModel, Int32 labelMinWidth)
    {
      return new DoubleMeasureSettingBoxViewModel<TimeRule, ITimeMeasure>(
        Properties.Resources.Settings_RightTurnTime_Invalid,
        Properties.Resources.Settings_RightTurnTime_Empty,
        viewModel.UsingMeasures.TimeMeasure,
        value => viewModel.Options.RightTurnTime = viewModel.UsingMeasures.GetTime(value),
        () => viewModel.GetTimeValue(x => x.RightTurnTime).ToString())
      {
        LabelText = Properties.Resources.Settings_RightTurnTime_Label,
        LabelMinWidth = labelMinWidth,
        MeasureText = viewModel.UsingMeasures.TimeMeasureText
      };
    }

    /// <summary>
    /// Runs each command factory once, in order, and returns the resulting commands as an array.
    /// </summary>
    public static IList<CommandViewModel> GetCommands(this SettingsViewModel viewModel, IEnumerable<CreateCommandFunc> createCommandFunctions)
    {
      return createCommandFunctions.Select(func => func(viewModel)).ToArray();
    }

    public static ObservableCollection<CommandViewModel> CreateCommands(this SettingsViewModel viewModel)
    {
      return new ObservableCollection<CommandViewModel>(viewModel.GetCommands(SettingsViewModelExtensions.CreateCommandFunctions));
    }

    public static CommandViewModel CreateDefaultsCommand(this SettingsViewModel viewModel)
    {
      // The command ignores its parameter and first asks for confirmation, with the view model's
      // display name as the title.
      return new CommandViewModel(ButtonNames.Defaults, new DelegateCommand(p =>
      {
        ViewModelBaseExtensions.AskConfirmation(viewModel,
          Properties.Resources.Settings_Defaults_Confirmation,
          viewModel.DisplayName,
          () =>
          {
            // Runs only after the user confirms. Options gets a new RobotHardwareOptions built
            // from Default rather than Default itself, and the editors' getters then read from
            // that new instance.
            viewModel.Options = new Raise.Hardware.RobotHardwareOptions(Raise.Hardware.RobotHardwareOptions.Default);
          }, false);
      }));
    }

    /// <summary>
    /// Takes the first validation error of each input control, drops the nulls, and joins the rest
    /// with line breaks. For example, the errors "A", null and "B" give "A", a newline, then "B".
    /// With no errors the result is an empty string.
    /// </summary>
    public static String GetErrors(this SettingsViewModel viewModel)
    {
      return viewModel.InputControls.Select(control => control.GetFirstValidationError())
        .Where(error => error != null)
        .Aggregate(new StringBuilder(), (builder, error) =>
        {
          // The separator goes in only before the second and later messages, so the result has no
          // leading or trailing line break.
          if (builder.Length > 0)
            builder.AppendLine();

          return builder.Append(error);
        }).ToString();
    }
    #endregion
  }
}
