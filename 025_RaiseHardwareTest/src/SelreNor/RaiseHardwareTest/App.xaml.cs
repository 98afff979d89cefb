/*
 * Starts the hardware test application. It restores measure units, hardware options, the UI
 * language, the discovered hardware plugins and the last chosen hardware from user settings into
 * one MainViewModel. It then attaches handlers that write each later change back to the settings
 * or to the options file, and shows the main window, whose setup callback adds size persistence,
 * close confirmation and language-dependent titles and commands. The order of these steps matters:
 * each restore runs before the handler that would persist it. Closing relies on the
 * permissionToClose flag, which onClosing and its confirmation callback share.
 */
#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

using Ralsavel.ObjectModel;
using Ralsavel.Shared.Rules;

using SelreNor.Raise.Hardware;
using SelreNor.Raise.Measures;
using SelreNor.Raise.Presentation;
using SelreNor.Raise.Presentation.Controls;
using SelreNor.Raise.Presentation.Localization;
using SelreNor.Raise.Presentation.Names;
using SelreNor.Raise.Presentation.ViewModel;
using SelreNor.Raise.Presentation.ViewModel.Extensions;
using SelreNor.Raise.Presentation.ViewModel.Specialized;

using SelreNor.RaiseHardwareTest.Hardware;
using SelreNor.RaiseHardwareTest.Properties;
using SelreNor.RaiseHardwareTest.ViewModel;
using SelreNor.RaiseHardwareTest.ViewModel.Extensions;

#pragma warning disable 1591

#endregion

namespace SelreNor.RaiseHardwareTest
{
	/// <summary>
	/// Interaction logic for App.xaml
	/// </summary>
	public partial class App : Application
	{
		/// <summary>
		/// Set only by the confirmation callback in onClosing, so the window.Close() that follows
		/// passes through without asking again; it is cleared on that pass, so a later close asks
		/// again.
		/// </summary>
		private bool permissionToClose;

		/// <summary>
		/// Returns null when reading the options file raises an IOException; any other exception
		/// propagates to OnStartup.
		/// </summary>
		private static RobotHardwareOptions tryLoadOptions()
		{
			try
			{
				return HardwareOptionsHelper.Load(ApplicationHelper.HardwareConfiguration.SettingsPath);
			}
			catch(System.IO.IOException)
			{
				return null;
			}
		}

		/// <summary>
		/// IO errors while writing are swallowed, so changed options stay in effect in the view
		/// model even when they cannot be stored.
		/// </summary>
		private static void trySaveOptions(IRobotHardwareOptions options)
		{
			try
			{
				HardwareOptionsHelper.Save(options, ApplicationHelper.HardwareConfiguration.SettingsPath);
			}
			catch(System.IO.IOException)
			{
			}
		}

		/// <summary>
		/// Rebuilds the measures from the three string keys kept in settings; saveSettingMeasures
		/// writes them back.
		/// </summary>
		internal static ISettingMeasures loadSettingMeasures(SelreNor.RaiseHardwareTest.Properties.Settings usingSettings)
		{
			string distanceKey = usingSettings.DistanceMeasureKey;
			string timeKey = usingSettings.TimeMeasureKey;
			string angleKey = usingSettings.AngleMeasureKey;

			return MeasureHelper.GetSettingMeasures(distanceKey, timeKey, angleKey);
		}

		/// <summary>
		/// Converts each measure back to its key and saves immediately; runs on every
		/// UsingMeasuresChanged.
		/// </summary>
		internal static void saveSettingMeasures(SelreNor.RaiseHardwareTest.Properties.Settings usingSettings, ISettingMeasures settingMeasures)
		{
			usingSettings.DistanceMeasureKey = MeasureHelper.GetDistanceMeasureKey(settingMeasures.DistanceMeasure);
			usingSettings.TimeMeasureKey = MeasureHelper.GetTimeMeasureKey(settingMeasures.TimeMeasure);
			usingSettings.AngleMeasureKey = MeasureHelper.GetAngleMeasureKey(settingMeasures.AngleMeasure);

			usingSettings.Save();
		}

		/// <summary>
		/// Yields default(RegistryKey) when nothing is selected; callers detect that case with
		/// IsEmpty().
		/// </summary>
		private static RegistryKey getSelectedHardwareKey(MainViewModel vm)
		{
			IHardwareSettingViewModel selectedHardware = vm.HardwareSelector.SelectedHardware;

			return selectedHardware != null ? selectedHardware.Key : default(RegistryKey);
		}

		/// <summary>
		/// Writes only when a language is selected and its culture name differs from the stored
		/// one, so repeated selections of the same language cause no Save.
		/// </summary>
		private void saveLanguage(MainViewModel vm, SelreNor.RaiseHardwareTest.Properties.Settings usingSettings)
		{
			var language = vm.LanguageSelector.SelectedLanguage;

			if (language != null && usingSettings.LanguageCultureName != language.CultureName)
			{
				usingSettings.LanguageCultureName = language.CultureName;
				usingSettings.Save();
			}
		}

		/// <summary>
		/// The view model is refreshed even when no language is selected, using whatever UICulture
		/// is already set.
		/// </summary>
		private void updateLanguage(MainViewModel vm)
		{
			var language = vm.LanguageSelector.SelectedLanguage;

			if (language != null) LocalizationManager.UICulture = language.CultureInfo;

			vm.UpdateLocalization();
		}

		/// <summary>
		/// Runs once when the window is configured and again on each LanguageUpdating. Widths come
		/// from localized resources, so commands are rebuilt for the new language; Int32.Parse
		/// throws if a width resource is not an integer.
		/// </summary>
		private void setupLanguageDependencies(MainViewModel vm, Window window)
		{
			vm.SetTitle(SelreNor.RaiseHardwareTest.Properties.Resources.Main_Title);

			int hardwareNameMinWidth = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Main_HardwareNameMinWidth);

			vm.HardwareSelector.HardwareNameMinWidth = hardwareNameMinWidth;

			vm.HardwareSelector.LabelText = SelreNor.RaiseHardwareTest.Properties.Resources.HardwareSelector_LabelText;
			vm.HardwareSelector.HardwareItems.UpdateLocalization();

			int settingLabelMinWidth = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Settings_LabelMinWidth);
			int settingsSelectorsMinWidth = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Measures_SelectorsMinWidth);

			vm.Commands = vm.CreateCommands(window,
				settings => settings.CreateInputControls(settingLabelMinWidth),
				settings => settings.CreateCommands(),
				settingsSelectorsMinWidth);

			int buttonLabelMinWidth = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Main_ButtonLabelMinWidth);
			int dialogContentMinWidth = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Main_Move_DialogContentMinWidth);
			int dialogContentMinWidth2 = Int32.Parse(SelreNor.RaiseHardwareTest.Properties.Resources.Main_Rotate_DialogContentMinWidth);

			vm.LabeledCommands = vm.CreateLabeledCommands(buttonLabelMinWidth, dialogContentMinWidth, dialogContentMinWidth2);

			vm.ExportOptionsCommand = vm.CreateExportOptionsCommand(SelreNor.RaiseHardwareTest.Properties.Resources.Command_Name_ExportOptions);
			vm.ImportOptionsCommand = vm.CreateImportOptionsCommand(SelreNor.RaiseHardwareTest.Properties.Resources.Command_Name_ImportOptions);
			vm.AboutCommand = vm.CreateAboutCommand(SelreNor.RaiseHardwareTest.Properties.Resources.Command_Name_About);

			MeasureViewModelHelper.UpdateLocalization();

			Singleton<HardwarePluginInfoCollection>.Instance.UpdateLocalization();

			// Set last, after the title and commands reflect the new language.
			window.Title = vm.GetHeaderString();
		}

		/// <summary>
		/// While hardware is not disconnected, the first close is cancelled and confirmation is
		/// requested. On confirmation the flag is set and Close is called again, which re-enters
		/// here and returns early. A disconnected window closes without asking.
		/// </summary>
		private void onClosing(MainViewModel vm, Window window, CancelEventArgs e)
		{
			if(this.permissionToClose)
			{
				this.permissionToClose = false;
				return;
			}

			if (vm.IsDisconnected == false)
			{
				e.Cancel = true;
				vm.AskConfirmation(SelreNor.RaiseHardwareTest.Properties.Resources.Main_CloseConfirmation, vm.DisplayName, () =>
				{
					this.permissionToClose = true;
					window.Close();
				});
			}
		}

		protected override void OnStartup(StartupEventArgs e)
		{
			base.OnStartup(e);

			// Тип релиза
			Release.Type = ReleaseType.Debug;

			ApplicationHelper.RegisterSupportedLanguages();

			SelreNor.RaiseHardwareTest.Properties.Settings usingSettings = SelreNor.RaiseHardwareTest.Properties.Settings.Default;

			ISettingMeasures settingMeasures = loadSettingMeasures(usingSettings);

			var vm = new MainViewModel(String.Empty, settingMeasures);

			//Инициализация аппаратуры
			vm.Options = tryLoadOptions();

			// Every change of units is persisted at once.
			vm.UsingMeasuresChanged += (s, ev) => saveSettingMeasures(usingSettings, vm.UsingMeasures);

			// New options are written to the options file, and the stored move distance, rotate
			// angle and direction are reset to their defaults.
			vm.OptionsChanged += (s, ev) =>
			{
				trySaveOptions(vm.Options);
				Singleton<RobotSavedData>.Instance.ResetData();
			};

			vm.LanguageSelector.AddMultipleLanguages(Singleton<SupportedLocalizationLanguages>.Instance);

			// Attached before the restore below, so a fallback selection can be stored. The
			// comparison in saveLanguage skips the write when the stored name is restored.
			vm.LanguageSelector.SelectedLanguageChanged += (s, ev) => this.saveLanguage(vm, usingSettings);

			if(vm.LanguageSelector.TrySelectLanguage(usingSettings.LanguageCultureName) == false)
			{
				vm.LanguageSelector.TrySelectLanguage(LocalizationManager.UICulture);
			}

			// Attached only after the restore, and called explicitly below instead, so the initial
			// localization runs at that point.
			vm.LanguageSelector.SelectedLanguageChanged += (s, ev) => this.updateLanguage(vm);

			// Инициализация локализации вьюмодели
			this.updateLanguage(vm);

			// Порядок вызовов важен
			vm.HardwareSelector.AddRegistryKeys(HardwarePluginFinder.RegisterPlugins(ApplicationHelper.HardwareConfiguration.PluginsMask, assembly => Singleton<HardwarePluginInfoCollection>.Instance.AddPluginInfo(assembly)));
			// Sorting follows registration of every plugin key and precedes the lookup of the
			// saved key.
			vm.HardwareSelector.SortHardwareItems();

			// Маркерный выбор оборудования
			IHardwareSettingViewModel selectViewModel = ObjectRegistryRules.KeyIsValid(usingSettings.HardwareKey)
				? vm.HardwareSelector.HardwareItems.FirstOrDefault(x => x.Key == (RegistryKey)usingSettings.HardwareKey) : null;

			// If the saved key is valid and matches an item, that item is selected. Otherwise the
			// selector's current choice is stored as the new saved key, or hardware is marked as
			// not found when nothing is selected.
			if(selectViewModel != null)
			{
				vm.HardwareSelector.SelectedHardware = selectViewModel;
			}
			else
			{
				RegistryKey key = getSelectedHardwareKey(vm);

				if(key.IsEmpty() == false)
				{
					usingSettings.HardwareKey = key.ToString();
					usingSettings.Save();
				}
				else
				{
					vm.SetHardwareNotFound();
				}
			}

			// Attached after the initial selection, so that selection is not saved again here.
			// Only non-empty keys that differ from the stored one are written.
			vm.HardwareSelector.HardwareSelectionChanged += (sender, eventArgs) =>
			{
				RegistryKey hardwareKey = getSelectedHardwareKey(vm);

				if(hardwareKey.IsEmpty() == false && hardwareKey != (RegistryKey)usingSettings.HardwareKey)
				{
					usingSettings.HardwareKey = hardwareKey.ToString();
					usingSettings.Save();
				}
			};

			// Обработка исключений
			DispatcherUnhandledException += (s, ev) =>
			{
				// An OutOfMemoryException is left unhandled. Every other exception is shown to the
				// user and marked handled, so the application keeps running.
				if(ev.Exception is OutOfMemoryException == false)
				{
					HardwareDispatcher.ShowException(vm, ev.Exception);
					ev.Handled = true;
				}
			};

			// Restored from settings; every later visibility change is written back by the handler
			// below.
			vm.VisibilityOptions = new MainVisibilityViewModel
			{
				CommandsAreHidden = usingSettings.HardwareCommandsAreHidden,
				LabeledCommandsAreHidden = usingSettings.ServiceCommandsAreHidden
			};

			vm.VisibilityOptions.VisibilityChanged += (s, ev) =>
				{
					usingSettings.HardwareCommandsAreHidden = vm.VisibilityOptions.CommandsAreHidden;
					usingSettings.ServiceCommandsAreHidden = vm.VisibilityOptions.LabeledCommandsAreHidden;
					usingSettings.Save();
				};

			// Запоминание/восстановление размера окна
			var windowSupportProvider = new WindowSupportProvider(usingSettings, "MainWindow_Height", "MainWindow_Width", "MainWindow_IsMaximized");

			// Отображение главного окна
			ModelWindow.Show(new DefaultWindowViewModel(vm), ModelWindowShowModeValues.Normal,
				width: SelreNor.RaiseHardwareTest.Properties.Settings.Default.MainWindow_Width,
				height: SelreNor.RaiseHardwareTest.Properties.Settings.Default.MainWindow_Height,
				resizeable: true,
				startupLocation: WindowStartupLocation.CenterScreen,
				configureWindowAction: window =>
				{
					// Size tracking is attached to the window here, and the size is saved when the
					// window closes.
					windowSupportProvider.AddSupportForWindow(window);

					window.Closing += (s, ev) => this.onClosing(vm, window, ev);

					window.Closed += (s, ev) =>
					{
						windowSupportProvider.SaveWindowSize();
						windowSupportProvider.RemoveSupportForWindow();
					};

					window.Icon = ApplicationHelper.Icon;
					// Registered and then run once at once, so the new window starts with
					// localized commands and title.
					vm.LanguageUpdating += (s, ev) => this.setupLanguageDependencies(vm, window);
					this.setupLanguageDependencies(vm, window);
					// Invoke runs the update on the window's dispatcher.
					// InvalidateRequerySuggested makes WPF re-evaluate command availability for
					// the new state.
					vm.StateChanged += (s, ev) => window.Dispatcher.Invoke(new Action(() =>
					{
						window.Title = vm.GetHeaderString();
						CommandManager.InvalidateRequerySuggested();
					}));
				});
		}
	}
}
