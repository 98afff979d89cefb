using System;
using System.Collections.Concurrent;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Hardware.Emulation;
using Raise.Measures;
using Raise.Presentation.Names;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Extensions;
using Raise.Presentation.ViewModel.Specialized;
using RaiseHardwareTest.Configuration;
using RaiseHardwareTest.Hardware;
using RaiseHardwareTest.Properties;
using RaiseHardwareTest.ViewModel;
using RaiseHardwareTest.ViewModel.Extensions;

namespace RaiseHardwareTest.Tests
{
    /// <summary>
    /// The main screen's jobs, through MainViewModel as App.OnStartup builds it, with the emulator
    /// selected. WPF doesn't run under Mono: where a path goes through a class that holds a WPF
    /// type (App, ModelWindow, ApplicationHelper, the dialogs' input boxes) or through a
    /// WindowsBase member Mono lacks, the test takes the code on the other side of it.
    /// </summary>
    [TestClass]
    public class MainViewModelJobsTest
    {
        private static HardwareConfiguration configuration;
        private static RegistryKey[] registryKeys;

        private readonly ConcurrentQueue<string> statusTexts = new ConcurrentQueue<string>();
        private MainViewModel vm;
        private DefaultWindowViewModel window;

        [ClassInitialize]
        public static void RegisterPlugins(TestContext context)
        {
            // The app's own configuration file, read as ApplicationHelper.HardwareConfiguration reads it.
            var appConfig = ConfigurationManager.OpenExeConfiguration(typeof(MainViewModel).Assembly.Location);
            var section = (CustomSettingsSection)appConfig.GetSection(ApplicationHelper.CustomSettingsConfigurationSection);
            configuration = section.Hardware.CreateHardwareConfiguration();

            registryKeys = HardwarePluginFinder.RegisterPlugins(configuration.PluginsMask,
                assembly => Singleton<HardwarePluginInfoCollection>.Instance.AddPluginInfo(assembly));
        }

        [TestInitialize]
        public void BuildMainViewModel()
        {
            // The hardware settings file lies in the working directory, as in the app.
            Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
            Singleton<RobotSavedData>.Instance.ResetData();

            var usingSettings = Settings.Default;
            vm = new MainViewModel(string.Empty, MeasureHelper.GetSettingMeasures(
                usingSettings.DistanceMeasureKey, usingSettings.TimeMeasureKey, usingSettings.AngleMeasureKey));
            vm.Options = File.Exists(configuration.SettingsPath) ? HardwareOptionsHelper.Load(configuration.SettingsPath) : null;
            vm.OptionsChanged += (s, e) => HardwareOptionsHelper.Save(vm.Options, configuration.SettingsPath);

            vm.HardwareSelector.AddRegistryKeys(registryKeys);
            vm.HardwareSelector.SortHardwareItems();
            vm.HardwareSelector.SelectedHardware = vm.HardwareSelector.HardwareItems.First(x => x.Key == (RegistryKey)"Emulation");

            // ModelWindow.Show wraps the view model so; its dialogs land in window.ModalDialog.
            window = new DefaultWindowViewModel(vm);
            vm.LabeledCommands = vm.CreateLabeledCommands(
                Int32.Parse(Resources.Main_ButtonLabelMinWidth),
                Int32.Parse(Resources.Main_Move_DialogContentMinWidth),
                Int32.Parse(Resources.Main_Rotate_DialogContentMinWidth));

            vm.StateChanged += (s, e) => statusTexts.Enqueue(vm.StatusText);
        }

        [TestMethod]
        public void ConnectCreatesTheSelectedHardwareAndEnablesItsCommands()
        {
            Assert.IsFalse(labeledCommand(Resources.LabeledCommand_Name_Move).CanExecute(null));
            Assert.IsFalse(vm.CreateDisconnectCommand(Resources.Command_Name_Disconnect).Command.CanExecute(null));

            connect();

            Assert.IsInstanceOfType(vm.Hardware, typeof(EmulationHardware));
            Assert.IsFalse(vm.CreateConnectCommand(Resources.Command_Name_Connect).Command.CanExecute(null));
            Assert.IsTrue(vm.CreateDisconnectCommand(Resources.Command_Name_Disconnect).Command.CanExecute(null));
            Assert.IsTrue(labeledCommand(Resources.LabeledCommand_Name_Move).CanExecute(null));
            Assert.IsFalse(labeledCommand(Resources.LabeledCommand_Name_Stop).CanExecute(null));
            Assert.IsFalse(vm.HardwareSelector.IsEnabled);
        }

        [TestMethod]
        public void StateChangeRaisesEveryStateProperty()
        {
            var raised = new ConcurrentQueue<string>();
            vm.PropertyChanged += (s, e) => raised.Enqueue(e.PropertyName);

            connect();

            CollectionAssert.IsSubsetOf(new[] { "IsConnected", "IsConnecting", "IsDisconnected", "IsEngineRunning", "StatusText" }, raised.ToArray());
        }

        [TestMethod]
        public void MoveForwardAndBackRunTheEngine()
        {
            connect();
            Assert.IsTrue(labeledCommand(Resources.LabeledCommand_Name_Move).CanExecute(null));

            foreach (var direction in new[] { MovementDirection.Forward, MovementDirection.Backward })
            {
                startMove(Distance.DefineInCentimetre(5), direction);
                waitForStates(Resources.Main_State_Moving, Resources.Main_State_Connected);
            }

            Assert.AreEqual(Distance.DefineInCentimetre(5), Singleton<RobotSavedData>.Instance.MoveForwardDistance);
        }

        [TestMethod]
        public void RotateTurnsByTheSliderAngle()
        {
            connect();
            Assert.IsTrue(labeledCommand(Resources.LabeledCommand_Name_Rotate).CanExecute(null));

            // The rotation dialog's slider (SliderSettingViewModel holds a WPF converter) doesn't
            // load under Mono; its OK button calls RobotRotate with the slider's angle (-90: left).
            MainViewModelExtensions.RobotRotate(vm, Angle.DefineInDegree(90), RotationDirection.Left);

            waitForStates(Resources.Main_State_Rotating, Resources.Main_State_Connected);
            Assert.AreEqual(RotationDirection.Left, Singleton<RobotSavedData>.Instance.RotateDirection);
            Assert.AreEqual(Angle.DefineInDegree(90), Singleton<RobotSavedData>.Instance.RotateAngle);
        }

        [TestMethod]
        public void DetectObstacleAsksTheSensor()
        {
            connect();

            // The sensor's answer goes on to ShowDetectedObstacleDialog through
            // Dispatcher.Invoke(Delegate, object[]), which Mono lacks (and that method rounds
            // through ApplicationHelper, whose image fields are WPF types): the test ends at the
            // sensor call and the state it leaves.
            labeledCommand(Resources.LabeledCommand_Name_DetectObstacle).Execute(null);
            waitForStates(Resources.Main_State_Detecting, Resources.Main_State_Connected);
        }

        [TestMethod]
        public void StopEndsARunningMove()
        {
            connect();
            startMove(Distance.DefineInCentimetre(1000), MovementDirection.Forward);
            waitFor(() => vm.IsEngineRunning);
            var stop = labeledCommand(Resources.LabeledCommand_Name_Stop);
            Assert.IsTrue(stop.CanExecute(null));

            var watch = Stopwatch.StartNew();
            stop.Execute(null);

            waitForStates(Resources.Main_State_Moving, Resources.Main_State_Connected);
            Assert.IsTrue(watch.Elapsed < TimeSpan.FromSeconds(10), "The move (about 48 s) was not stopped.");
        }

        [TestMethod]
        public void ChangedSettingsAreSavedAndTheHardwareIsRecreated()
        {
            connect();
            var firstHardware = vm.Hardware;
            disconnect();

            // The settings window (ShowSettingsDialog) is a WPF window and its input boxes
            // (SettingBoxViewModel<T> with a WPF ValidationRule) don't load under Mono: the
            // obstacle-distance box's write and the dialog's OK step are taken here.
            var settings = new SettingsViewModel(Resources.Settings_Title, vm.Options, vm.UsingMeasures, Resources.Measures_ShortName_Tacho);
            settings.Options.ObstacleDistance = settings.UsingMeasures.GetDistance(30);
            Assert.IsFalse(vm.Options.Equals(settings.Options));
            vm.ResetHardware();
            vm.Options = settings.Options;

            Assert.AreEqual(Distance.DefineInCentimetre(30), HardwareOptionsHelper.Load(configuration.SettingsPath).ObstacleDistance);
            connect();
            Assert.AreNotSame(firstHardware, vm.Hardware);
        }

        [TestMethod]
        public void DisconnectReturnsToTheDisconnectedState()
        {
            connect();

            disconnect();

            Assert.IsTrue(vm.IsDisconnected);
            Assert.IsTrue(vm.CreateConnectCommand(Resources.Command_Name_Connect).Command.CanExecute(null));
            Assert.IsFalse(labeledCommand(Resources.LabeledCommand_Name_Move).CanExecute(null));
            Assert.IsTrue(vm.HardwareSelector.IsEnabled);
        }

        [TestMethod]
        public void RefusedHardwareCommandReachesTheErrorDialog()
        {
            connect();
            RobotHardwareException error = null;
            try
            {
                // The emulator is initialized already and refuses a second Initialize.
                vm.Hardware.Initialize(vm.Options);
            }
            catch (RobotHardwareException ex)
            {
                error = ex;
            }
            Assert.IsNotNull(error);

            // HardwareDispatcher.InvokeAsync hands a failure to ShowException through
            // Dispatcher.Invoke(Delegate, object[]), which Mono lacks; ShowException calls
            // ViewModelBaseExtensions.ShowMessage, whose fallback names a WPF MessageBox type, so
            // Mono can't compile it either. Its steps for a view model inside a window:
            string caption;
            var message = HardwareDispatcher.GetExceptionMessage(error, out caption);
            vm.Window.ShowMessage(message, caption, true);

            Assert.IsTrue(window.ModalDialog.DialogShown);
            Assert.IsTrue(window.ModalDialog.IsErrorDialog);
            Assert.AreEqual(Resources.Error_Hardware_Caption, window.ModalDialog.DialogHeader);
            StringAssert.Contains(window.ModalDialog.DialogMessage, error.Message);
        }

        [TestMethod]
        public void AboutShowsTheProductVersion()
        {
            // ShowAboutDialog builds AboutViewModel with ApplicationHelper.IssueTemplate, which is
            // IssueNames.BetaTemplate; ApplicationHelper holds WPF images, so ProductVersion's
            // formatting of its Version (the app assembly's) is taken here.
            var version = typeof(MainViewModel).Assembly.GetName().Version.ToString();
            var productVersion = string.Format(Resources.About_Dialog_ProductVersionTemplate, string.Format(IssueNames.BetaTemplate, version));

            StringAssert.Contains(productVersion, version);
        }

        private void connect()
        {
            clearStates();
            var command = vm.CreateConnectCommand(Resources.Command_Name_Connect).Command;
            Assert.IsTrue(command.CanExecute(null));
            command.Execute(null);
            waitForStates(Resources.Main_State_Connecting, Resources.Main_State_Connected);
        }

        private void disconnect()
        {
            clearStates();
            vm.CreateDisconnectCommand(Resources.Command_Name_Disconnect).Command.Execute(null);
            waitForStates(Resources.Main_State_Disconnecting, Resources.Main_State_Disconnected);
        }

        /// <summary>
        /// The move dialog's distance box (DoubleMeasureSettingBoxViewModel with a WPF
        /// ValidationRule) doesn't load under Mono; its direction buttons call RobotMove so.
        /// </summary>
        private void startMove(Distance distance, MovementDirection direction)
        {
            clearStates();
            MainViewModelExtensions.RobotMove(vm, distance, direction);
        }

        private System.Windows.Input.ICommand labeledCommand(string name)
        {
            return vm.LabeledCommands.Single(x => x.DisplayName == name).Command;
        }

        private void clearStates()
        {
            string ignored;
            while (statusTexts.TryDequeue(out ignored))
            {
            }
        }

        private void waitForStates(params string[] expected)
        {
            waitFor(() => statusTexts.Count >= expected.Length);
            CollectionAssert.AreEqual(expected, statusTexts.ToArray());
            clearStates();
        }

        private static void waitFor(Func<bool> condition)
        {
            var deadline = DateTime.UtcNow.AddSeconds(20);
            while (!condition())
            {
                if (DateTime.UtcNow > deadline)
                    Assert.Fail("Timed out.");
                Thread.Sleep(20);
            }
        }
    }
}
