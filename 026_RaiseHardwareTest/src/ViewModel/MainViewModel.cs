/*
 * Exposes the robot hardware's connection state to the view and hosts the hardware selector and
 * command view models. State lives in a MainViewModelData whose current IMainState object decides
 * what connect and disconnect do and whether the selector is enabled; SetState swaps that object
 * by key. Whenever the data raises StateChanged, the view model recomputes the selector's enabled
 * flag, raises PropertyChanged for the five state-backed properties and then raises its own
 * StateChanged. The state-backed getters read data.State, which stays null until the first
 * SetState.
 */
namespace RaiseHardwareTest.ViewModel {
    using System;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using Raise.Hardware;
    using Raise.Presentation.ViewModel;
    using Raise.Presentation.ViewModel.Extensions;
    using Raise.Presentation.ViewModel.Specialized;
    using Raise.Presentation.Localization;
    using RaiseHardwareTest.Hardware;
    using RaiseHardwareTest.ViewModel.MainStates;

    internal sealed class MainViewModel : ViewModelBase, ILocalizable {
        private const string propHardwareSelector = "HardwareSelector";
        private const string propPluginedHardwareFound = "PluginedHardwareFound";

        private const string propCommands = "Commands";
        private const string propLabeledCommands = "LabeledCommands";
        private const string propVisibilityOptions = "VisibilityOptions";
        private const string propLanguageSelector = "LanguageSelector";

        /// <summary>
        /// Starts at the default options, and the Options setter maps null back to the default,
        /// which keeps the non-null invariant checked in ObjectInvariant.
        /// </summary>
        private IRobotHardwareOptions options = RobotHardwareOptions.Default;

        private readonly MainViewModelData data;
        private ISettingMeasures usingMeasures;

        /// <summary>
        /// Starts true; SetHardwareNotFound clears it, and it is read only when a hardware selector
        /// is initialized.
        /// </summary>
        private bool pluginedHardwareFound = true;

        public MainViewModel(string title, ISettingMeasures usingMeasures) {
            Contract.Requires(title != null);
            Contract.Requires(usingMeasures != null);

            // Runs inside MainViewModelData's lock after its State has been replaced, so every
            // step here already sees the new state. The selector's enabled flag is updated before
            // the property and StateChanged notifications go out.
            EventHandler handler = (s, e) => {
                this.updateHardwareSelectorIsEnabled(this.hardwareSelector);
                this.updateStateProperties();
                this.OnStateChanged();
            };

            // The data object keeps this factory and calls it again on every state change and
            // localization update, so each SetState works with a freshly built pool and a new
            // state instance rather than a cached one.
            this.data = new MainViewModelData(() => new MainStatePool(registerDefaultStates: true));
            this.data.StateChanged += handler;
            this.usingMeasures = usingMeasures;
        }

        [ContractInvariantMethod]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "Required for code contracts.")]
        private void ObjectInvariant() {
            Contract.Invariant(this.options != null);
            Contract.Invariant(this.usingMeasures != null);
        }

        public bool IsConnected {
            get { return this.data.State.IsConnected; }
        }

        public bool IsConnecting {
            get { return this.data.State.IsConnecting; }
        }

        public bool IsDisconnected {
            get { return this.data.State.IsDisconnected; }
        }

        public bool IsEngineRunning {
            get { return this.data.State.IsEngineRunning; }
        }

        public String StatusText {
            get { return this.data.State.StatusText; }
        }

        /// <summary>
        /// These names must match the public property names exactly, since bindings are refreshed
        /// by string. StatusText is included because each state carries its own status text.
        /// </summary>
        private void updateStateProperties() {
            this.OnPropertyChanged("IsConnecting");
            this.OnPropertyChanged("IsConnected");
            this.OnPropertyChanged("IsDisconnected");
            this.OnPropertyChanged("IsEngineRunning");
            this.OnPropertyChanged("StatusText");
        }

        /// <summary>
        /// Example: SetState("Connecting") stores the key, rebuilds the pool and builds a
        /// ConnectingState with the Status_Connecting text. It then raises the data's StateChanged,
        /// and the constructor's handler notifies IsConnecting, StatusText and the rest. An unknown
        /// key throws from the pool, and a null key is only printed as "null" in the log before
        /// being passed on.
        /// </summary>
        public void SetState(string stateKey) {
            Debug.WriteLine("MainViewModel.SetState:" + (stateKey == null ? "null" : stateKey));
            this.data.SetState(stateKey);
        }

        /// <summary>
        /// Uses the EmptyEngineRunning state, which shows the engine-running status text.
        /// </summary>
        public void SetDoneState() {
            Debug.WriteLine("SetDoneState");
            this.data.SetState("EmptyEngineRunning");
        }

        public IRobotHardware Hardware {
            get { return this.data.Hardware; }
        }

        public void ConnectHardware() {
            Debug.WriteLine("MainViewModel.ConnectHardware");

            Debug.WriteLine("Before data.State.ConnectHardware(this, data)");
            // The current state object decides what connecting does, including any later state
            // change, and receives this view model and the shared data to do it.
            this.data.State.ConnectHardware(this, data);
            Debug.WriteLine("After data.State.ConnectHardware(this, data)");
        }

        public void DisconnectHardware() {
            Debug.WriteLine("DisconnectHardware");
            this.data.State.DisconnectHardware(this, data);
        }

        /// <summary>
        /// Turns the disconnect exception into a message and a details text, shows them as a
        /// confirmation with the cancel button hidden, and moves to the Disconnected state once it
        /// is confirmed.
        /// </summary>
        private void hardwarerDisconnectDone(ViewModelBase vm, Exception ex) {
            String details;
            var message = HardwareDispatcher.GetExceptionMessage(ex, out details);

            vm.AskConfirmation(message,
                String.Format(Properties.Resources.Error_Disconnecting_CaptionTemplate, details),
                () => this.data.SetState("Disconnected"), hideCancel: true);
        }

        public void ResetHardware() {
            // Only sets the HardwareNeedsReinit flag on the data; the hardware itself is not
            // touched here.
            this.data.ResetHardware();
        }

        public IRobotHardwareOptions Options {
            set {
                // The comparison uses the raw value, so assigning null while the default is
                // already set still replaces it with the default and raises OptionsChanged.
                if (this.options != value) {
                    this.options = value ?? RobotHardwareOptions.Default;
                    this.OnOptionsChanged();
                }
            }
        }

        public ISettingMeasures UsingMeasures {
            set {
                Contract.Requires<ArgumentNullException>(value != null);

                // Raises UsingMeasuresChanged only when a different reference is assigned.
                if (this.usingMeasures != value) {
                    this.usingMeasures = value;
                    this.OnUsingMeasuresChanged();
                }
            }
        }

        #region Events

        public event EventHandler StateChanged;

        private void OnStateChanged() {
            // Copying the delegate first means that a handler removed on another thread between
            // the null check and the call cannot lead to invoking null.
            var del = this.StateChanged;

            if (del != null)
                del(this, EventArgs.Empty);
        }

        public event EventHandler OptionsChanged;

        private void OnOptionsChanged() {
            var del = this.OptionsChanged;

            if (del != null)
                del(this, EventArgs.Empty);
        }

        public event EventHandler UsingMeasuresChanged;

        private void OnUsingMeasuresChanged() {
            var del = this.UsingMeasuresChanged;

            if (del != null)
                del(this, EventArgs.Empty);
        }

        public event EventHandler LanguageUpdating;

        private void OnLanguageUpdating() {
            var del = this.LanguageUpdating;

            if (del != null)
                del(this, EventArgs.Empty);
        }

        #endregion

        #region HardwareSelectorSupport

        private HardwareSelectorViewModel hardwareSelector;

        public HardwareSelectorViewModel HardwareSelector {
            get { return this.hardwareSelector; }
            set {
                Debug.WriteLine("MainViewModel.HardwareSelector changed");
                // The old selector is detached before the new one is stored, so only the current
                // selector's SelectionChanged reaches this view model. Assigning the same instance
                // again does nothing.
                if (this.hardwareSelector != value) {
                    if (this.hardwareSelector != null)
                        this.hardwareSelectorDeinitializer(this.hardwareSelector);
                    this.hardwareSelector = value;
                    if (value != null)
                        this.hardwareSelectorInitializer(value);
                    this.OnPropertyChanged(propHardwareSelector);
                }
            }
        }

        public bool PluginedHardwareFound {
            get { return this.pluginedHardwareFound; }
            private set {
                Debug.WriteLine("MainViewModel.PluginedHardwareFound changed");
                this.pluginedHardwareFound = value;
                this.OnPropertyChanged(propPluginedHardwareFound);
            }
        }

        private void hardwareSelector_HardwareSelectionChanged(object s, EventArgs e) {
            Debug.WriteLine("MainViewModel.hardwareSelector_HardwareSelectionChanged");
            // The sender is the selector that raised the event, which is the current one because a
            // replaced selector is unsubscribed.
            this.updateHardwareSelectorIsEnabled((HardwareSelectorViewModel)s);
        }

        private void hardwareSelectorInitializer(HardwareSelectorViewModel hardwareSelector) {
            Debug.WriteLine("MainViewModel.hardwareSelectorInitializer");
            if (hardwareSelector.PluginedHardwares.Count > 0) {
                var all = String.Join(Environment.NewLine, hardwareSelector.PluginedHardwares.Select(pi => pi.Name).OrderBy(s => s));
                Debug.WriteLine("Found assemblies:" + Environment.NewLine + all);
            } else {
                Debug.WriteLine("No assemblies.");
            }

            // Example: with hardware found and three plugins, selection is enabled and the list's
            // first entry is chosen if nothing is selected. That entry need not be the first name
            // in the sorted log. With zero plugins, selection is disabled. After
            // SetHardwareNotFound, selection is disabled and a placeholder entry built from
            // resource strings is added to the list.
            if (this.PluginedHardwareFound) {
                if (hardwareSelector.PluginedHardwares.Count > 0) {
                    hardwareSelector.IsSelectionEnabled = true;
                    if (hardwareSelector.SelectedHardware == null) {
                        hardwareSelector.SelectedHardware = hardwareSelector.PluginedHardwares.First();
                    }
                } else {
                    hardwareSelector.IsSelectionEnabled = false;
                }
            } else {
                hardwareSelector.IsSelectionEnabled = false;
                // The entry's texts are passed as delegates, so PluginInfo can read them from
                // resources when needed instead of receiving fixed strings.
                hardwareSelector.PluginedHardwares.Add(
                    new PluginInfo(
                        () => Properties.Resources.Hardware_Fake_Name,
                        () => Properties.Resources.Hardware_Fake_Description,
                        () => Properties.Resources.Hardware_Fake_AssemblyName,
                        () => Properties.Resources.Hardware_Fake_VersionString));
            }

            hardwareSelector.SelectionChanged += this.hardwareSelector_HardwareSelectionChanged;

            // The enabled flag comes from the current state, so a selector must be assigned only
            // after the first SetState has set one.
            this.updateHardwareSelectorIsEnabled(hardwareSelector);
        }

        private void hardwareSelectorDeinitializer(HardwareSelectorViewModel hardwareSelector) {
            Debug.WriteLine("MainViewModel.hardwareSelectorDeinitializer");
            hardwareSelector.SelectionChanged -= this.hardwareSelector_HardwareSelectionChanged;
        }

        private void setHardwareSelectorIsEnabled(HardwareSelectorViewModel hardwareSelector, bool isEnabled) {
            Debug.WriteLine("MainViewModel.setHardwareSelectorIsEnabled");
            hardwareSelector.IsEnabled = isEnabled;
        }

        /// <summary>
        /// IsEnabled covers the whole selector and is decided by the state, whereas
        /// IsSelectionEnabled, set in the initializer, depends only on which plugins were found.
        /// </summary>
        private void updateHardwareSelectorIsEnabled(HardwareSelectorViewModel hardwareSelector) {
            Debug.WriteLine("MainViewModel.updateHardwareSelectorIsEnabled");
            // The constructor's state handler calls this before any selector may have been
            // assigned, hence the null guard.
            if (hardwareSelector == null)
                return;
            this.setHardwareSelectorIsEnabled(hardwareSelector, this.data.State.HardwareSelectorIsEnabled(this, data));
        }

        #endregion

        #region InnerViewModelsSupport

        private ObservableCollection<CommandViewModel> commands;

        /// <summary>
        /// These setters notify on every assignment, even of the same collection, because they have
        /// no equality check.
        /// </summary>
        public ObservableCollection<CommandViewModel> Commands {
            get { return this.commands; }
            set {
                Debug.WriteLine("MainViewModel.Commands changed");
                this.commands = value;
                this.OnPropertyChanged(propCommands);
            }
        }

        private ObservableCollection<LabeledCommandViewModel> labeledCommands;

        public ObservableCollection<LabeledCommandViewModel> LabeledCommands {
            get { return this.labeledCommands; }
            set {
                Debug.WriteLine("MainViewModel.LabeledCommands changed");
                this.labeledCommands = value;
                this.OnPropertyChanged(propLabeledCommands);
            }
        }

        private MainVisibilityViewModel visibilityOptions;

        public MainVisibilityViewModel VisibilityOptions {
            get { return this.visibilityOptions; }
            set {
                Debug.WriteLine("MainViewModel.VisibilityOptions changed");
                this.visibilityOptions = value;
                this.OnPropertyChanged(propVisibilityOptions);
            }
        }

        private CommandViewModel importOptionsCommand;

        public CommandViewModel ImportOptionsCommand {
            get { return this.importOptionsCommand; }
            set {
                Debug.WriteLine("MainViewModel.ImportOptionsCommand changed");
                this.importOptionsCommand = value;
                this.OnPropertyChanged("ImportOptionsCommand");
            }
        }

        private CommandViewModel exportOptionsCommand;

        public CommandViewModel ExportOptionsCommand {
            get { return this.exportOptionsCommand; }
            set {
                Debug.WriteLine("MainViewModel.ExportOptionsCommand changed");
                this.exportOptionsCommand = value;
                this.OnPropertyChanged("ExportOptionsCommand");
            }
        }

        private CommandViewModel aboutCommand;

        public CommandViewModel AboutCommand {
            get { return this.aboutCommand; }
            set {
                Debug.WriteLine("MainViewModel.AboutCommand changed");
                this.aboutCommand = value;
                this.OnPropertyChanged("AboutCommand");
            }
        }

        private LanguageSelectorViewModel languageSelector;

        public LanguageSelectorViewModel LanguageSelector {
            set {
                Debug.WriteLine("MainViewModel.LanguageSelector changed");
                this.languageSelector = value;
                this.OnPropertyChanged(propLanguageSelector);
            }
        }

        #endregion

        #region SetTitle Support

        public void SetTitle(string title) {
            Contract.Requires(title != null);

            // Only writes the title to the debug output; it is not stored or exposed as a
            // property.
            Debug.WriteLine("SetTitle" + (title != null ? ":" + title : string.Empty));
        }

        #endregion

        public void SetHardwareNotFound() {
            // Writes the field directly, so no PropertyChanged is raised. It takes effect only
            // when a hardware selector is assigned afterwards, since the initializer is where the
            // flag is read.
            this.pluginedHardwareFound = false;
        }

        public void UpdateLocalization() {
            // The data rebuilds its pool, so the current state is recreated with status text from
            // the current culture. Its StateChanged reaches the constructor's handler, which
            // republishes StatusText.
            this.data.UpdateLocalization();
        }
    }
}
