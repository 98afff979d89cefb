/*
 * Starts the WPF application and ties a MainViewModel to stored user settings and an options file.
 * Startup loads options, measure units, visibility flags, hardware plugins and the last selected
 * hardware into the view-model. It then subscribes handlers that write each later change back to
 * Settings or the options file. It also builds the main window with a closing guard: closing is
 * refused while the hardware state is not None or the user declines. An accepted close is
 * cancelled once and issued again through the dispatcher. Unhandled dispatcher exceptions other
 * than OutOfMemoryException are shown to the user and marked handled.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Ralsavel.ObjectModel;
using RaiseHardwareTest.ViewModel;
using RaiseHardwareTest.Properties;
using RaiseHardwareTest.Hardware;
using RaiseHardwareTest.ViewModel.Extensions;
using System.Diagnostics.Contracts;
using Raise.Presentation;
using Raise.Hardware;
using Raise.Measures;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Specialized;

namespace RaiseHardwareTest
{
	public partial class App : Application
	{
		#region Private Constants and Variables

		/// <summary>
		/// Set only inside the deferred close callback, so the second Close call passes through
		/// onClosing without checks; it is never reset afterwards.
		/// </summary>
		private bool permissionToClose;

		#endregion

		#region Not-Public Methods

		private static RobotHardwareOptions tryLoadOptions()
		{
			// IO, argument and format failures fall back to RobotHardwareOptions.Default; any
			// other exception type propagates out of startup.
			try { return RobotHardwareOptions.FromFile(FileName.Options.ToPath()); }
			catch (IOException) { return RobotHardwareOptions.Default; }
			catch (ArgumentException) { return RobotHardwareOptions.Default; }
			catch (FormatException) { return RobotHardwareOptions.Default; }
		}

		private static void trySaveOptions(IRobotHardwareOptions options)
		{
			Contract.Requires(options != null);
		
			// IO and argument failures are swallowed, so a failed options write leaves no trace
			// and the in-memory options stay as set.
			try { options.ToFile(FileName.Options.ToPath()); }
			catch (IOException) { }
			catch (ArgumentException) { }
		}

		internal static void saveSettingMeasures(Settings usingSettings, ISettingMeasures settingMeasures)
		{
			Contract.Requires(usingSettings != null);
			Contract.Requires(settingMeasures != null);

			// Both units are copied before a single Save, so the stored pair never holds one new
			// unit and one old unit.
			usingSettings.DistanceUnit = settingMeasures.UsingDistanceUnit;
			usingSettings.TimeUnit = settingMeasures.UsingTimeUnit;
			usingSettings.Save();
		}

		private static RegistryKey getSelectedHardwareKey(MainViewModel vm)
		{
			Contract.Requires(vm != null);

			// Any of these six exception types while reading the key yields default(RegistryKey);
			// the SelectedHardwareChanged handler then tests IsEmpty before storing it.
			try { return vm.SelectedHardware.Key; }
			catch (FormatException) { return default(RegistryKey); }
			catch (ArgumentException) { return default(RegistryKey); }
			catch (InvalidDataException) { return default(RegistryKey); }
			catch (SerializationException) { return default(RegistryKey); }
			catch (KeyNotFoundException) { return default(RegistryKey); }
			catch (OverflowException) { return default(RegistryKey); }
		}

		private void saveLanguage(MainViewModel vm, Settings usingSettings)
		{
			Contract.Requires(vm != null);
			Contract.Requires(usingSettings != null);

			// Stores the name of the culture currently set on Resources, which the view-model has
			// presumably already switched, rather than reading anything from vm.
			usingSettings.Language = RaiseHardwareTest.Properties.Resources.Culture.Name;
			usingSettings.Save();
		}
		
		private void updateLanguage(MainViewModel vm)
		{
			Contract.Requires(vm != null);

			// Re-reads the localized title so DisplayName follows whichever culture is now in
			// force.
			vm.DisplayName = RaiseHardwareTest.Properties.Resources.Main_Title;
		}
		
		private void setupLanguageDependencies(MainViewModel vm, Window window)
		{
		}

		private void onClosing(MainViewModel vm, Window window, CancelEventArgs e)
		{
			// The deferred Close after a confirmation arrives here again; this flag lets it
			// through without asking twice.
			if (permissionToClose) { return; }

			if (vm.State != RobotHardwareState.None)
			{
				vm.ShowHardwareWarning("ClosingDevice");
				e.Cancel = true;
				return;
			}

			// A null dialog result counts as a decline, as does false.
			if (!(vm.ShowCloseConfirmation() ?? false)) { e.Cancel = true; return; }

			// Even after confirmation this Closing is cancelled, and Close is queued to run in a
			// later dispatcher pass with permissionToClose set.
			e.Cancel = true;
			window.Dispatcher.BeginInvoke(new Action(() =>
			{
				permissionToClose = true;
				window.Close();
			}));
		}

		#endregion

		#region Protected Methods

		protected override void OnStartup(StartupEventArgs e)
		{
			Settings usingSettings = Settings.Default;

			var vm = new MainViewModel();
			var windowSupportProvider = new WindowSupportProvider(vm);

			// The culture is set before any resource is read, so the label width below and later
			// titles come from the saved language.
			RaiseHardwareTest.Properties.Resources.Culture = new CultureInfo(usingSettings.Language);

			var settingLabelMinWidth = (int)RaiseHardwareTest.Properties.Resources.MainWindow_SettingLabelMinWidth;
			var createSettingsControlsFunc = new MainViewModelExtensions.CreateSettingsControlFunc(settings => settings.CreateInputControls(settingLabelMinWidth));
			var createSettingsCommandsFunc = new MainViewModelExtensions.CreateSettingsCommandsFunc(settings => settings.CreateCommands());
			Action<Assembly> createPluginInfo = assembly => Singleton<HardwarePluginInfoCollection>.Instance.AddPluginInfo(assembly);

			// Order matters: SearchHardwarePlugins fills Hardwares before the stored hardware key
			// is looked up in it.
			vm.Options = tryLoadOptions();
			vm.UsingMeasures.UsingDistanceUnit = Settings.Default.DistanceUnit;
			vm.UsingMeasures.UsingTimeUnit = Settings.Default.TimeUnit;
			vm.SetSettingsCommandFunctions(createSettingsControlsFunc, createSettingsCommandsFunc);
			vm.VisibilityOptions.CommandsAreHidden = Settings.Default.HardwareCommandsAreHidden;
			vm.VisibilityOptions.LabeledCommandsAreHidden = Settings.Default.ServiceCommandsAreHidden;
			vm.SearchHardwarePlugins(FileName.PluginSearchPattern, createPluginInfo);
			// The stored string is converted to a RegistryKey and compared with each hardware key;
			// when nothing matches, SelectedHardware becomes null.
			vm.SelectedHardware = vm.Hardwares.FirstOrDefault(x => x.Key == (RegistryKey)usingSettings.HardwareKey);

			// Saves the settings once at startup with the units just applied, before any change
			// handler exists.
			App.saveSettingMeasures(usingSettings, vm.UsingMeasures);

			// One shared handler serves both unit events; each change saves both units.
			EventHandler saveMeasures = (s,ev) =>
			{
				App.saveSettingMeasures(usingSettings, vm.UsingMeasures);
			};
			vm.UsingMeasures.UsingDistanceUnitChanged += saveMeasures;
			vm.UsingMeasures.UsingTimeUnitChanged += saveMeasures;
			// After a new options object is set, it is written to file and the saved robot data is
			// reset.
			vm.OptionsSetted += (s,ev) =>
			{
				App.trySaveOptions(vm.Options);
				Singleton<RaiseHardwareTest.ViewModel.Extensions.RobotSavedData>.Instance.ResetData();
			};
			// Two LanguageUpdating handlers are subscribed in this order, so the language is saved
			// before the title is refreshed.
			vm.LanguageUpdating += (s,ev) =>
			{
				saveLanguage(vm, usingSettings);
			};
			vm.LanguageUpdating += (s,ev) =>
			{
				updateLanguage(vm);
			};
			vm.SelectedHardwareChanged += (sender, eventArgs) =>
			{
				var selectedKey = App.getSelectedHardwareKey(vm);
				// The settings are written only for a non-empty key that differs from the stored
				// one, so reselecting the same hardware causes no Save.
				if (!selectedKey.IsEmpty() && selectedKey != (RegistryKey)usingSettings.HardwareKey)
				{
					usingSettings.HardwareKey = selectedKey.ToString();
					usingSettings.Save();
				}
			};
			vm.VisibilityOptions.VisibilityChanged += (s,ev) =>
			{
				usingSettings.HardwareCommandsAreHidden = vm.VisibilityOptions.CommandsAreHidden;
				usingSettings.ServiceCommandsAreHidden = vm.VisibilityOptions.LabeledCommandsAreHidden;
				usingSettings.Save();
			};
			DispatcherUnhandledException += (s,ev) =>
			{
				// OutOfMemoryException stays unhandled and keeps its default behaviour; any other
				// exception is shown and marked Handled so the application keeps running.
				if (ev.Exception is OutOfMemoryException == false)
				{
					HardwareDispatcher.ShowException(vm, ev.Exception);
					ev.Handled = true;
				}
			};

			Action<Window> setupWindow = window =>
			{
				windowSupportProvider.AddSupportForWindow(window);
				window.Closing += new CancelEventHandler((s,ev) => onClosing(vm, window, ev));
				// Closing the window disposes the view-model's hardware thread.
				window.Closed += (s,ev) => vm.DisposeHardwareThread();
				window.Icon = ApplicationHelper.Icon;
				vm.LanguageUpdating += (s,ev) => setupLanguageDependencies(vm, window);
				setupLanguageDependencies(vm, window);
				// Queued through BeginInvoke, so the resize to WidthAndHeight runs on the window's
				// dispatcher after the state change.
				vm.StateChanged += (s,ev) => window.Dispatcher.BeginInvoke(new Action(() => window.SizeToContent = SizeToContent.WidthAndHeight));
			};

			// The base startup runs before the main window is created and shown.
			base.OnStartup(e);

			var mainWindow = new Window();
			setupWindow(mainWindow);
			mainWindow.Show();
		}

		#endregion
	}
}
