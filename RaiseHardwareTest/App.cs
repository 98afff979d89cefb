/*
 * Starts the WPF application and wires the main view model to persisted user settings, then shows
 * the main window. Main creates the App, and Run leads into OnStartup. OnStartup registers
 * languages, loads the stored measures and hardware options, and builds the view model. It then
 * attaches handlers that save measures, options, language, hardware key and visibility flags
 * whenever they change. Next it registers hardware plugins, restores or chooses the selected
 * hardware, and opens the window. The only instance state is permissionToClose, which onClosing
 * and its confirmation callback share.
 */
namespace RaiseHardwareTest
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.Contracts;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;

    using Hardware;

    using Ralsavel.ObjectModel;
    using Ralsavel.Shared.Rules;

    using ViewModel;
    using ViewModel.Extensions;

    using Raise.Presentation;
    using Raise.Presentation.Controls;
    using Raise.Presentation.Localization;
    using Raise.Presentation.ViewModel;
    using Raise.Presentation.ViewModel.Extensions;
    using Raise.Presentation.ViewModel.Specialized;

    /// <summary>
    /// Interaction logic for App
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// Returns null when reading the settings file throws IOException, so startup continues
        /// with no options. Any other exception type propagates.
        /// </summary>
        private static Raise.Hardware.RobotHardwareOptions tryLoadOptions()
        {
            try
            {
                return HardwareOptionsHelper.Load(ApplicationHelper.HardwareConfiguration.SettingsPath);
            }
            catch (IOException)
            {
                return null;
            }
        }

        /// <summary>
        /// An IOException while saving is swallowed, so the changed options are not written to disk
        /// but remain on the view model.
        /// </summary>
        private static void trySaveOptions(Raise.Hardware.IRobotHardwareOptions options)
        {
            Contract.Requires<ArgumentNullException>(options != null);

            try
            {
                HardwareOptionsHelper.Save(options, ApplicationHelper.HardwareConfiguration.SettingsPath);
            }
            catch (IOException)
            {
            }
        }

        /// <summary>
        /// Reads the three stored measure keys and converts them together into an ISettingMeasures
        /// through MeasureHelper. The Assume calls declare to the contract checker that the
        /// settings keys are not null.
        /// </summary>
        internal static ISettingMeasures loadSettingMeasures(Properties.Settings usingSettings)
        {
            Contract.Requires<ArgumentNullException>(usingSettings != null);
            Contract.Ensures(Contract.Result<ISettingMeasures>() != null);

            string distanceMeasure = usingSettings.DistanceMeasureKey;
            Contract.Assume(distanceMeasure != null);

            string timeMeasure = usingSettings.TimeMeasureKey;
            Contract.Assume(timeMeasure != null);

            string angleMeasure = usingSettings.AngleMeasureKey;
            Contract.Assume(angleMeasure != null);

            var settingMeasures = MeasureHelper.GetSettingMeasures(distanceMeasure, timeMeasure, angleMeasure);
            return settingMeasures;
        }

        /// <summary>
        /// Does the reverse of loadSettingMeasures: it maps each measure back to its key and
        /// persists all three with a single Save.
        /// </summary>
        internal static void saveSettingMeasures(Properties.Settings usingSettings, ISettingMeasures settingMeasures)
        {
            Contract.Requires<ArgumentNullException>(usingSettings != null);
            Contract.Requires<ArgumentNullException>(settingMeasures != null);

            usingSettings.DistanceMeasureKey = MeasureHelper.GetDistanceMeasureKey(settingMeasures.DistanceMeasure);
            usingSettings.TimeMeasureKey = MeasureHelper.GetTimeMeasureKey(settingMeasures.TimeMeasure);
            usingSettings.AngleMeasureKey = MeasureHelper.GetAngleMeasureKey(settingMeasures.AngleMeasure);
            usingSettings.Save();
        }

        /// <summary>
        /// Yields the selected item's key, or default(RegistryKey) when nothing is selected.
        /// Callers check the result with IsEmpty() before using it.
        /// </summary>
        private static RegistryKey getSelectedHardwareKey(MainViewModel vm)
        {
            Contract.Requires<ArgumentNullException>(vm != null);

            var selectedHardwareKey = vm.HardwareSelector.SelectedHardware?.Key ?? default(RegistryKey);

            return selectedHardwareKey;
        }

        /// <summary>
        /// Set only by the confirmation callback in onClosing, so that the Close call it makes
        /// passes through onClosing once without asking again.
        /// </summary>
        private bool permissionToClose = false;

        /// <summary>
        /// Saves only when the culture name actually differs, so reselecting the same language
        /// writes nothing. With no selected language the settings stay untouched.
        /// </summary>
        private void saveLanguage(MainViewModel vm, Properties.Settings usingSettings)
        {
            Contract.Requires<ArgumentNullException>(vm != null);
            Contract.Requires<ArgumentNullException>(usingSettings != null);

            var selectedLanguage = vm.LanguageSelector.SelectedLanguage;
            if (selectedLanguage != null)
            {
                if (usingSettings.LanguageCultureName != selectedLanguage.CultureName)
                {
                    usingSettings.LanguageCultureName = selectedLanguage.CultureName;
                    usingSettings.Save();
                }
            }
        }

        /// <summary>
        /// Switches the global UI culture and then has the view model refresh its text. The refresh
        /// still runs when no language is selected, and then the culture is left as it was.
        /// </summary>
        private void updateLanguage(MainViewModel vm)
        {
            Contract.Requires<ArgumentNullException>(vm != null);

            var selectedLanguage = vm.LanguageSelector.SelectedLanguage;
            if (selectedLanguage != null)
            {
                LocalizationManager.UICulture = selectedLanguage.CultureInfo;
            }
            vm.UpdateLocalization();
        }

        /// <summary>
        /// Rebuilds every language-dependent title, label and command. The minimum widths are
        /// stored as localized resource strings and parsed to int, so each language can define its
        /// own widths. Runs once when the window is set up and again on every vm.LanguageUpdating.
        /// </summary>
        private void setupLanguageDependencies(MainViewModel vm, Window window)
        {
            vm.SetTitle(RaiseHardwareTest.Properties.Resources.Main_Title);

            var hardwareSelectorMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Main_HardwareNameMinWidth);
            vm.HardwareSelector.HardwareNameMinWidth = hardwareSelectorMinWidth;
            vm.HardwareSelector.LabelText = RaiseHardwareTest.Properties.Resources.HardwareSelector_LabelText;
            vm.HardwareSelector.HardwareItems.UpdateLocalization();

            var settingLabelMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Settings_LabelMinWidth);
            var measuresSelectorsMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Measures_SelectorsMinWidth);
            vm.Commands = vm.CreateCommands(
                window,
                settings => settings.CreateInputControls(settingLabelMinWidth),
                (MainViewModelExtensions.CreateSettingsCommandsFunc)
                (settings => settings.CreateCommands()),
                measuresSelectorsMinWidth);

            var buttonLabelMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Main_ButtonLabelMinWidth);
            var moveDialogContentMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Main_Move_DialogContentMinWidth);
            var rotateDialogContentMinWidth = Int32.Parse(RaiseHardwareTest.Properties.Resources.Main_Rotate_DialogContentMinWidth);
            vm.LabeledCommands = vm.CreateLabeledCommands(
                buttonLabelMinWidth,
                moveDialogContentMinWidth,
                rotateDialogContentMinWidth);

            vm.ExportOptionsCommand = vm.CreateExportOptionsCommand(
                RaiseHardwareTest.Properties.Resources.Command_Name_ExportOptions);
            vm.ImportOptionsCommand = vm.CreateImportOptionsCommand(
                RaiseHardwareTest.Properties.Resources.Command_Name_ImportOptions);
            vm.AboutCommand = vm.CreateAboutCommand(
                RaiseHardwareTest.Properties.Resources.Command_Name_About);

            // The window title is assigned directly rather than through the view model, so it must
            // be recomputed here after the language changes.
            MeasureViewModelHelper.UpdateLocalization();
            Singleton<HardwarePluginInfoCollection>.Instance.UpdateLocalization();
            window.Title = vm.GetHeaderString();
        }

        /// <summary>
        /// While hardware is still connected, the first close is cancelled and a confirmation is
        /// shown. Trace: Close leads to Cancel = true. On confirm, permissionToClose becomes true
        /// and Close runs again. That call re-enters here, the flag is cleared, and the close goes
        /// through. When the hardware is disconnected, closing proceeds without a prompt.
        /// </summary>
        private void onClosing(MainViewModel vm, Window window, CancelEventArgs e)
        {
            if (permissionToClose)
            {
                permissionToClose = false;
                return;
            }

            if (!vm.IsDisconnected)
            {
                e.Cancel = true;

                vm.AskConfirmation(
                    RaiseHardwareTest.Properties.Resources.Main_CloseConfirmation,
                    vm.DisplayName,
                    () =>
                    {
                        permissionToClose = true;
                        window.Close();
                    },
                    false);
            }
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            ApplicationHelper.RegisterSupportedLanguages();

            var usingSettings = RaiseHardwareTest.Properties.Settings.Default;
            // Measures must be loaded first because the MainViewModel constructor takes them.
            var settingMeasures = loadSettingMeasures(usingSettings);

            var vm = new MainViewModel(string.Empty, settingMeasures);
            // Options may be null here when the settings file could not be read.
            vm.Options = tryLoadOptions();
            vm.UsingMeasuresChanged += (s, ev) => saveSettingMeasures(usingSettings, vm.UsingMeasures);
            // Every options change is written to the settings file and also resets the stored
            // robot data in the RobotSavedData singleton.
            vm.OptionsChanged += (s, ev) =>
            {
                trySaveOptions(vm.Options);
                Singleton<RobotSavedData>.Instance.ResetData();
            };

            vm.LanguageSelector.AddMultipleLanguages(Singleton<SupportedLocalizationLanguages>.Instance);
            // The save handler is attached before the initial selection below, so that selection
            // can be persisted if selecting raises SelectedLanguageChanged.
            vm.LanguageSelector.SelectedLanguageChanged += (s, ev) => saveLanguage(vm, usingSettings);

            // If neither the stored culture nor the current UICulture matches a supported
            // language, nothing is selected, and updateLanguage below keeps the current UICulture.
            var languageIsSelected = vm.LanguageSelector.TrySelectLanguage(usingSettings.LanguageCultureName);
            if (!languageIsSelected)
            {
                // Если язык в настройках является пустой строкой, что происходит при первом запуске программы
                vm.LanguageSelector.TrySelectLanguage(LocalizationManager.UICulture);
            }

            // updateLanguage is subscribed only after the initial selection and then called once
            // directly. This applies the starting culture exactly once.
            vm.LanguageSelector.SelectedLanguageChanged += (s, ev) => updateLanguage(vm);
            updateLanguage(vm);

            Action<System.Reflection.Assembly> addPluginInfoAction =
                (assembly) => Singleton<HardwarePluginInfoCollection>.Instance.AddPluginInfo(assembly);
            // Finds plugin assemblies matching PluginsMask, records each assembly in
            // HardwarePluginInfoCollection through the callback, and returns their registry keys.
            var registryKeys = Raise.Hardware.HardwarePluginFinder.RegisterPlugins(
                ApplicationHelper.HardwareConfiguration.PluginsMask, addPluginInfoAction);

            vm.HardwareSelector.AddRegistryKeys(registryKeys);
            vm.HardwareSelector.SortHardwareItems();

            // The stored hardware key is used only if it is valid and matches a registered item.
            // Otherwise the selector's current selection is kept, and its key is saved. If there
            // is no selection at all, the view model is marked as having no hardware.
            var selectedHardware = ObjectRegistryRules.KeyIsValid(usingSettings.HardwareKey) ?
                vm.HardwareSelector.HardwareItems.FirstOrDefault(x => x.Key == (RegistryKey)usingSettings.HardwareKey) : null;
            if (selectedHardware != null)
            {
                vm.HardwareSelector.SelectedHardware = selectedHardware;
            }
            else
            {
                var selectedHardwareKey = getSelectedHardwareKey(vm);
                if (!selectedHardwareKey.IsEmpty())
                {
                    usingSettings.HardwareKey = selectedHardwareKey.ToString();
                    usingSettings.Save();
                }
                else
                {
                    vm.SetHardwareNotFound();
                }
            }

            // Attached after the initial selection, so restoring it does not trigger a save.
            // Later, a key is saved only when it is non-empty and differs from the stored one.
            vm.HardwareSelector.HardwareSelectionChanged += ((sender, eventArgs) =>
            {
                var selectedHardwareKey = getSelectedHardwareKey(vm);
                if (!selectedHardwareKey.IsEmpty() && selectedHardwareKey != (RegistryKey)usingSettings.HardwareKey)
                {
                    usingSettings.HardwareKey = selectedHardwareKey.ToString();
                    usingSettings.Save();
                }
            });

            // OutOfMemoryException is left unhandled, so it continues as a fatal unhandled
            // exception. Every other UI-thread exception is shown to the user and marked handled,
            // so the application keeps running.
            DispatcherUnhandledException += ((s, ev) =>
            {
                if (ev.Exception is OutOfMemoryException)
                {
                    return;
                }

                HardwareDispatcher.ShowException(vm, ev.Exception);
                ev.Handled = true;
            });

            // The hidden flags for both command groups are restored from settings and saved back
            // together on any visibility change.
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

            // The three strings name the settings entries that hold window height, width and
            // maximized state. The size is saved when the window closes.
            var windowSupportProvider = new WindowSupportProvider(
                usingSettings, "MainWindow_Height", "MainWindow_Width", "MainWindow_IsMaximized");

            // The initial width and height come from Settings.Default, which is the same object as
            // usingSettings.
            ModelWindow.Show(
                new DefaultWindowViewModel(vm),
                ModelWindowShowModeValues.Normal,
                owner: null,
                width: RaiseHardwareTest.Properties.Settings.Default.MainWindow_Width,
                height: RaiseHardwareTest.Properties.Settings.Default.MainWindow_Height,
                startupLocation: WindowStartupLocation.CenterScreen,
                prologAction: (window) =>
                {
                    // Wires the created window: size tracking, close confirmation, icon, and the
                    // language-dependent commands, which need this window instance.
                    window.ResizeMode = ResizeMode.CanResizeWithGrip;
                    windowSupportProvider.AddSupportForWindow(window);
                    window.Closing += ((s, ev) => this.onClosing(vm, window, ev));
                    window.Closed += ((s, ev) =>
                    {
                        windowSupportProvider.SaveWindowSize();
                        windowSupportProvider.RemoveSupportForWindow();
                    });

                    window.Icon = ApplicationHelper.Icon;
                    vm.LanguageUpdating += ((s, ev) => this.setupLanguageDependencies(vm, window));
                    this.setupLanguageDependencies(vm, window);
                    // Invoke runs the update on the window's dispatcher thread, so a StateChanged
                    // raised on another thread can still touch the window.
                    // InvalidateRequerySuggested makes WPF re-evaluate CanExecute on every command
                    // after the state changes.
                    vm.StateChanged += ((s, ev) => window.Dispatcher.Invoke(new Action(() =>
                    {
                        window.Title = vm.GetHeaderString();
                        CommandManager.InvalidateRequerySuggested();
                    })));
                });
        }

        /// <summary>
        /// WPF requires an STA thread. Run starts the dispatcher loop and raises Startup, which
        /// leads into OnStartup.
        /// </summary>
        [STAThread]
        [DebuggerNonUserCode]
        public static void Main()
        {
            App app = new App();
            app.Run();
        }
    }
}
