/*
 * View model for the main window of a hardware test tool; connection state lives in a
 * MainViewModelData object whose current state, taken from a MainStatePool, decides how connect
 * and disconnect behave. Each state change re-syncs the hardware selector's IsEnabled, raises
 * change notifications for the state-derived properties and then raises StateChanged, in that
 * order. Connect and disconnect run through HardwareDispatcher.InvokeAsync, while options,
 * measures and language changes surface as their own events. Child view models such as the
 * selector, command lists and language selector are exposed through base-class property helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Hardware;
using Raise.Presentation.Localization;
using Raise.Presentation.ViewModel;
using Raise.Presentation.ViewModel.Extensions;
using Raise.Presentation.ViewModel.Specialized;
using RaiseHardwareTest.Hardware;
using RaiseHardwareTest.Properties;
using RaiseHardwareTest.ViewModel.MainStates;

namespace RaiseHardwareTest.ViewModel
{
    internal sealed class MainViewModel : ViewModelBase, ILocalizable
    {
        /// <summary>
        /// These names are passed to the base-class helpers as change-notification names, so each
        /// must match its property name exactly.
        /// </summary>
        private const string propHardwareSelector = "HardwareSelector";
        private const string propPluginedHardwareFound = "PluginedHardwareFound";
        private const string propCommands = "Commands";
        private const string propLabeledCommands = "LabeledCommands";
        private const string propVisibilityOptions = "VisibilityOptions";
        private const string propLanguageSelector = "LanguageSelector";

        private readonly MainViewModelData data;

        /// <summary>
        /// Starting at Default keeps the non-null invariant true before Options is ever set.
        /// </summary>
        private IRobotHardwareOptions options = RobotHardwareOptions.Default;
        private ISettingMeasures usingMeasures;

        private HardwareSelectorViewModel hardwareSelector;

        /// <summary>
        /// Stays true until SetHardwareNotFound clears it.
        /// </summary>
        private bool pluginedHardwareFound = true;

        private ObservableCollection<CommandViewModel> commands;

        private ObservableCollection<LabeledCommandViewModel> labeledCommands;

        private MainVisibilityViewModel visibilityOptions;

        private CommandViewModel importOptionsCommand;
        private CommandViewModel exportOptionsCommand;
        private CommandViewModel aboutCommand;

        private LanguageSelectorViewModel languageSelector;
        

        public MainViewModel(string title, ISettingMeasures usingMeasures)
        {
            Contract.Requires<ArgumentNullException>(title != null);
            Contract.Requires<ArgumentNullException>(usingMeasures != null);

            this.usingMeasures = usingMeasures;

            // The initial Disconnected state is set before the StateChanged handler below is
            // attached, so this first change runs none of that handler's code.
            this.data = new MainViewModelData(() => new MainStatePool(true));
            this.data.SetState(MainStatePool.DisconnectedKey);

            this.data.StateChanged += (s, e) =>
                {
                    // Uses the field rather than the property, so a state change never creates the
                    // selector; a null selector is skipped.
                    updateHardwareSelectorIsEnabled(this.hardwareSelector);

                    updateStateProperties();

                    this.OnStateChanged();
                };

            this.SetTitle(title);
        }


        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(this.options != null);
            Contract.Invariant(this.usingMeasures != null);
        }


        #region State support
        public bool IsConnected
        {
            get { return this.data.State.IsConnected; }
        }

        public bool IsConnecting
        {
            get { return this.data.State.IsConnecting; }
        }

        public bool IsDisconnected
        {
            get { return this.data.State.IsDisconnected; }
        }

        public bool IsEngineRunning
        {
            get { return this.data.State.IsEngineRunning; }
        }

        public string StatusText
        {
            get { return this.data.State.StatusText; }
        }

        /// <summary>
        /// Every property that reads the state is raised here, so bindings to them refresh on a
        /// state change.
        /// </summary>
        private void updateStateProperties()
        {
            this.OnPropertyChanged("IsConnected");
            this.OnPropertyChanged("IsConnecting");
            this.OnPropertyChanged("IsDisconnected");
            this.OnPropertyChanged("IsEngineRunning");
            this.OnPropertyChanged("StatusText");
        }

        /// <summary>
        /// The four connection keys are refused here, e.g. SetState(MainStatePool.ConnectedKey)
        /// throws ArgumentException; this class sets them itself through data, as the constructor
        /// and the disconnect error path do.
        /// </summary>
        public void SetState(string stateKey)
        {
            switch (stateKey)
            {
                case MainStatePool.ConnectedKey:
                case MainStatePool.ConnectingKey:
                case MainStatePool.DisconnectedKey:
                case MainStatePool.DisconnectingKey:
                    throw new ArgumentException(String.Format("Cannot perform manual state change to {0}.", stateKey), "stateKey");
            }

            this.data.SetState(stateKey);
        }

        public void SetDoneState()
        {
            // Moves to whichever key the current state names as its done state.
            this.data.SetState(this.data.State.DoneStateKey);
        }

        public IRobotHardware Hardware
        {
            get { return this.data.Hardware; }
        }
        #endregion

        #region Hardware handling
        public void ConnectHardware()
        {
            // The lambda reads data.State when it runs, not when ConnectHardware is called, so the
            // state current at execution decides what connecting does.
            HardwareDispatcher.InvokeAsync(this, () => this.data.State.ConnectHardware(this, this.data));
        }

        public void DisconnectHardware()
        {
            // On failure the user is shown the error; confirming forces Disconnected through data
            // directly, bypassing the refusal in SetState.
            HardwareDispatcher.InvokeAsync(this, () => this.data.State.DisconnectHardware(this, this.data),
                (vm, ex) =>
                {
                    string exMsg;
                    var msg = HardwareDispatcher.GetExceptionMessage(ex, out exMsg);

                    vm.AskConfirmation(msg, String.Format(Properties.Resources.Error_Disconnecting_CaptionTemplate, exMsg),
                        () => this.data.SetState(MainStatePool.DisconnectedKey));
                });
        }

        public void ResetHardware()
        {
            // Also triggered whenever the selector reports a new hardware selection.
            this.data.ResetHardware();
        }
        #endregion


        #region Options
        public IRobotHardwareOptions Options
        {
            get
            {
                Contract.Ensures(Contract.Result<IRobotHardwareOptions>() != null);

                return this.options;
            }
            set
            {
                // Null falls back to Default; the check is by reference, so reassigning the same
                // instance raises nothing while a distinct but equal object raises OptionsChanged
                // and then PropertyChanged.
                var newOptions = value ?? RobotHardwareOptions.Default;

                if (!Object.ReferenceEquals(options, newOptions))
                {
                    this.options = newOptions;

                    this.OnOptionsChanged();
                    this.OnPropertyChanged("Options");
                }
            }
        }

        public ISettingMeasures UsingMeasures
        {
            get
            {
                Contract.Ensures(Contract.Result<ISettingMeasures>() != null);

                return this.usingMeasures;
            }
            set
            {
                // EndContractBlock marks this explicit null check as the setter's precondition for
                // Code Contracts.
                if (value == null) throw new ArgumentNullException("UsingMeasures");
                Contract.EndContractBlock();

                // Interface comparison is by reference; only UsingMeasuresChanged is raised, with
                // no property change notification.
                if (this.usingMeasures != value)
                {
                    this.usingMeasures = value;

                    this.OnUsingMeasuresChanged();
                }
            }
        }
        #endregion

        #region Events
        public event EventHandler StateChanged;

        private void OnStateChanged()
        {
            this.OnEvent(this.StateChanged);
        }

        public event EventHandler OptionsChanged;

        private void OnOptionsChanged()
        {
            this.OnEvent(this.OptionsChanged);
        }

        public event EventHandler UsingMeasuresChanged;

        private void OnUsingMeasuresChanged()
        {
            this.OnEvent(this.UsingMeasuresChanged);
        }

        public event EventHandler LanguageUpdating;

        private void OnLanguageUpdating()
        {
            this.OnEvent(this.LanguageUpdating);
        }
        #endregion


        #region Hardware selector handling
        public HardwareSelectorViewModel HardwareSelector
        {
            // The initializer hooks the selection handler and syncs IsEnabled; the setter passes
            // the deinitializer too, so a replaced selector stops triggering hardware resets.
            get { return this.GetNotNullProperty(ref hardwareSelector, propHardwareSelector, hardwareSelectorInitializer); }
            set { SetProperty(ref hardwareSelector, value, propHardwareSelector, hardwareSelectorDeinitializer, hardwareSelectorInitializer); }
        }

        public bool PluginedHardwareFound
        {
            get { return this.pluginedHardwareFound; }
            private set { SetProperty(ref pluginedHardwareFound, value, propPluginedHardwareFound); }
        }

        private void hardwareSelector_HardwareSelectionChanged(object s, EventArgs e)
        {
            ResetHardware();
        }

        /// <summary>
        /// Tolerates null so both the lazy getter and the setter can pass whatever value they hold.
        /// </summary>
        private void hardwareSelectorInitializer(HardwareSelectorViewModel hardwareSelector)
        {
            if (hardwareSelector != null)
            {
                hardwareSelector.HardwareSelectionChanged += hardwareSelector_HardwareSelectionChanged;

                this.updateHardwareSelectorIsEnabled(hardwareSelector);
            }
        }

        /// <summary>
        /// Unhooking stops a replaced selector from resetting hardware on this view model.
        /// </summary>
        private void hardwareSelectorDeinitializer(HardwareSelectorViewModel hardwareSelector)
        {
            if (hardwareSelector != null)
            {
                hardwareSelector.HardwareSelectionChanged -= hardwareSelector_HardwareSelectionChanged;
            }
        }

        private void setHardwareSelectorIsEnabled(HardwareSelectorViewModel hardwareSelector, bool isEnabled)
        {
            if (hardwareSelector != null)
            {
                hardwareSelector.IsEnabled = isEnabled;
            }
        }

        private void updateHardwareSelectorIsEnabled(HardwareSelectorViewModel hardwareSelector)
        {
            // The selector is editable only while disconnected; while connecting or connected the
            // selection is locked.
            this.setHardwareSelectorIsEnabled(hardwareSelector, this.IsDisconnected);
        }
        #endregion

        public ObservableCollection<CommandViewModel> Commands
        {
            get
            {
                Contract.Ensures(Contract.Result<ObservableCollection<CommandViewModel>>() != null);

                return GetNotNullProperty<ObservableCollection<CommandViewModel>>(ref commands, propCommands);
            }
            set { base.SetProperty(ref commands, value, propCommands); }
        }

        public ObservableCollection<LabeledCommandViewModel> LabeledCommands
        {
            get
            {
                Contract.Ensures(Contract.Result<ObservableCollection<LabeledCommandViewModel>>() != null);

                return GetNotNullProperty<ObservableCollection<LabeledCommandViewModel>>(ref labeledCommands, propLabeledCommands);
            }
            set { SetProperty(ref labeledCommands, value, propLabeledCommands); }
        }

        public MainVisibilityViewModel VisibilityOptions
        {
            get { return this.GetNotNullProperty<MainVisibilityViewModel>(ref visibilityOptions, propVisibilityOptions); }
            set { base.SetProperty(ref visibilityOptions, value, propVisibilityOptions); }
        }

        public CommandViewModel ImportOptionsCommand
        {
            get { return this.importOptionsCommand; }
            set { this.SetProperty(ref importOptionsCommand, value, "ImportOptionsCommand"); }
        }

        public CommandViewModel ExportOptionsCommand
        {
            get { return this.exportOptionsCommand; }
            set { this.SetProperty(ref exportOptionsCommand, value, "ExportOptionsCommand"); }
        }

        public CommandViewModel AboutCommand
        {
            get { return this.aboutCommand; }
            set { this.SetProperty(ref aboutCommand, value, "AboutCommand"); }
        }


        public LanguageSelectorViewModel LanguageSelector
        {
            get
            {
                Contract.Ensures(Contract.Result<LanguageSelectorViewModel>() != null);

                return this.GetNotNullProperty(ref languageSelector, propLanguageSelector);
            }
            set { SetProperty(ref languageSelector, value, propLanguageSelector); }
        }


        public void SetTitle(string title)
        {
            Contract.Requires<ArgumentNullException>(title != null);

            this.DisplayName = title;
        }
        

        /// <summary>
        /// Sets a fake harware as current hardware and marks that no plugined hardware was found.
        /// </summary>
        public void SetHardwareNotFound()
        {
            // A later state change sets IsEnabled again from IsDisconnected, so the disabling here
            // holds only until the next state change.
            var fakeHardware = HardwareSettingViewModel.CreateFake(
                () => Resources.Hardware_Fake_Name, () => Resources.Hardware_Fake_Description);

            // Reading HardwareSelector creates the selector if it does not exist yet.
            this.HardwareSelector.HardwareItems.Add(fakeHardware);
            this.HardwareSelector.IsEnabled = false;

            // The fake plugin info goes into a process-wide singleton collection, so it is visible
            // beyond this view model.
            Singleton<HardwarePluginInfoCollection>.Instance.AddPluginInfo(
                HardwarePluginInfo.CreateFake(
                    () => Resources.Hardware_Fake_AssemblyName,
                    () => Resources.Hardware_Fake_VersionString));

            this.PluginedHardwareFound = false;
        }


        public void UpdateLocalization()
        {
            // LanguageUpdating is raised before anything is re-localized, then data is updated
            // before the state properties are re-raised, so bindings such as StatusText read the
            // updated texts.
            this.OnLanguageUpdating();

            this.data.UpdateLocalization();

            this.updateStateProperties();
            // Reading HardwareSelector here creates the selector if it was never created.
            this.HardwareSelector.UpdateLocalization();
        }
    }
}
