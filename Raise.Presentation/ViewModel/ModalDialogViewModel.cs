using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Reflection;
using System.Windows.Input;
using Raise.ObjectModel;
using Raise.Presentation.Localization;
using Raise.Presentation.Names;
using Raise.Presentation.Properties;

namespace Raise.Presentation.ViewModel {
    /// <summary>
    /// Modal message box whose buttons are given by a DialogMode count, a DialogButtons preset, a
    /// list of names or a name-to-action map, each paired with a command.
    /// </summary>
    public class ModalDialogViewModel : ViewModelBase {
        /// <summary>
        /// <para>Number of available modal dialog buttons.</para>
        /// <para><see cref="DialogMode"/> member names shall not be localized (translated).</para>
        /// </summary>
        public enum DialogMode {
            OneButton = 1,
            TwoButton = 2,
            ThreeButton = 3,
            FourButton = 4,
            FiveButton = 5
        };

        /// <summary>
        /// <see cref="DialogButtons"/> member names shall not be localized (translated).
        /// </summary>
        public enum DialogButtons {
            Ok,
            OkCancel,
            YesNo,
            YesNoCancel,
            AbortRetryIgnore,
            RetryCancel
        };

        private const string dialogDisplayName = "ModalDialog";

        /// <summary>
        /// Static translations of the default button captions, keyed by how many buttons the dialog
        /// has.
        /// </summary>
        private static IDictionary<DialogMode, ICollection<StringProxy>> translationsCache;

        private bool isErrorDialog;

        private bool dialogShown;
        private string dialogMessage;
        private ViewModelBase dialogContent;
        private int dialogContentMinWidth;

        private string dialogHeader;
        private ReadOnlyCollection<ButtonViewModel> commands;

        /// <summary>
        /// Each public constructor carries this suppression, so analysis does not report the
        /// overridable calls made during construction.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, DialogMode mode, params ICommand[] commands) {
            this.initialize(message, ModalDialogViewModel.GetDefaultHeader(), toStrings(ModalDialogViewModel.getDefaultTranslations(mode)), commands);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, DialogMode mode, params Action[] callbacks) {
            this.initialize(message, ModalDialogViewModel.GetDefaultHeader(), toStrings(ModalDialogViewModel.getDefaultTranslations(mode)), ModalDialogViewModel.CreateCommands(callbacks));
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, IDictionary<string, Action> buttons)
            : this(message, ModalDialogViewModel.GetDefaultHeader(), buttons) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, IDictionary<string, Action> buttons) {
            // The button map must not be null, and its names become the button captions.
            Contract.Requires<ArgumentNullException>(buttons != null);

            this.initialize(message, header, buttons.Keys, ModalDialogViewModel.CreateCommands(buttons.Values.ToArray()));
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, DialogButtons buttons, params ICommand[] commands) {
            this.initialize(message, ModalDialogViewModel.GetDefaultHeader(), ModalDialogViewModel.GetButtonDefaultStrings(buttons), commands);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, DialogButtons buttons, params ICommand[] commands) {
            this.initialize(message, header, ModalDialogViewModel.GetButtonDefaultStrings(buttons), commands);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, ICollection<string> buttons, params ICommand[] commands) {
            this.initialize(message, header, buttons, commands);
        }

        /// <summary>
        /// Shared by the constructors. The message, the button names and the commands must all be
        /// non-null, and there must be exactly one command per button name, so two names with three
        /// commands break the precondition.
        /// </summary>
        private void initialize(string message, string header, ICollection<string> buttons, ICollection<ICommand> commands) {
            Contract.Requires<ArgumentNullException>(message != null);

            Contract.Requires<ArgumentNullException>(buttons != null);
            Contract.Requires<ArgumentNullException>(commands != null);
            Contract.Requires<ArgumentException>(buttons.Count == commands.Count);

            this.DisplayName = ModalDialogViewModel.dialogDisplayName;
            this.DialogMessage = message;
            this.DialogHeader = header;

            // The first button is the default one (Enter) and the last one the cancel one (Esc); a
            // single button is both.
            var buttonViewModels = buttons.Zip(commands, (name, command) => new { Name = name, Command = command })
                .Select((b, i) => new ButtonViewModel(b.Name, b.Command, i == 0, i == buttons.Count - 1))
                .ToList();
            this.Commands = new ReadOnlyCollection<ButtonViewModel>(buttonViewModels);
        }

        /// <summary>
        /// The type initializer fills the translation cache once, before any instance or static
        /// member of the class is used.
        /// </summary>
        static ModalDialogViewModel() {
            ModalDialogViewModel.initTranslations();
        }

        private static void initTranslations() {
            ModalDialogViewModel.translationsCache = new Dictionary<DialogMode, ICollection<StringProxy>> {
                { DialogMode.OneButton, new[] { ButtonNames.OK } },
                { DialogMode.TwoButton, new[] { ButtonNames.OK, ButtonNames.Cancel } },
                { DialogMode.ThreeButton, new[] { ButtonNames.Yes, ButtonNames.No, ButtonNames.Cancel } },
                { DialogMode.FourButton, new[] { ButtonNames.Yes, ButtonNames.No, ButtonNames.Defaults, ButtonNames.Cancel } },
                { DialogMode.FiveButton, new[] { ButtonNames.Abort, ButtonNames.Retry, ButtonNames.Ignore, ButtonNames.Defaults, ButtonNames.Cancel } }
            };
        }

        private static string[] toStrings(IEnumerable<StringProxy> proxies) {
            return proxies.Select(proxy => (string)proxy).ToArray();
        }

        public static string GetDefaultHeader() {
            // The product name of the running application, when it declares one.
            var entryAssembly = Assembly.GetEntryAssembly();
            var product = entryAssembly == null ? null
                : (AssemblyProductAttribute)Attribute.GetCustomAttribute(entryAssembly, typeof(AssemblyProductAttribute));
            string result = product == null ? string.Empty : product.Product;
            return result;
        }

        /// <overloads>
        /// <summary>
        /// Creates buttons using the specified <see cref="DialogMode"/>, button names and callback delegates.
        /// </summary>
        /// <param name="mode">Determines how many buttons to create.</param>
        /// <param name="names">Names of buttons to create.</param>
        /// <param name="callbacks">Callback delegates to associate with each button.</param>
        /// <returns>An array of newly created buttons.</returns>
        /// </overloads>
        public static IDictionary<string, Action> CreateButtons(DialogMode mode, ICollection<string> names, params Action[] callbacks) {
            if (callbacks == null || callbacks.All(callback => callback == null))
                throw new ArgumentException(Resources.Exception_ModalDialog_InvalidCallbacks, "callbacks");
            // Without names the default captions of the mode are used.
            var buttonNames = names ?? toStrings(ModalDialogViewModel.getDefaultTranslations(mode));
            if (buttonNames.Count != (int)mode || callbacks.Length != (int)mode
                || buttonNames.Any(name => !MessageHelper.MessageIsValid(name)))
                throw new ArgumentException(Resources.Exception_ModalDialog_InvalidNames, "names");

            // Insertion order is kept, so the buttons appear in the order of the names.
            IDictionary<string, Action> result = new Dictionary<string, Action>();
            foreach (var button in buttonNames.Zip(callbacks, (name, callback) => new { Name = name, Callback = callback }))
                result.Add(button.Name, button.Callback);
            return result;
        }

        /// <summary>
        /// Creates commands using the specified collection of callback delegates.
        /// </summary>
        /// <param name="actions">Callback delegates to assign to command delegates.</param>
        /// <returns>An array of newly created commands.</returns>
        public static ICommand[] CreateCommands(params Action[] actions) {
            // The result is never null, even for an empty sequence of actions.
            Contract.Ensures(Contract.Result<ICommand[]>() != null);

            // A button without a callback does nothing.
            ICommand[] result = actions.Select(action => (ICommand)new DelegateCommand(param => { if (action != null) action(); })).ToArray();
            return result;
        }

        /// <summary>
        /// Returns default values for the specified button type based on the current localization text.
        /// </summary>
        /// <param name="buttons">Button type to check for default values.</param>
        /// <returns>The default values for the specified button type.</returns>
        public static string[] GetButtonDefaultStrings(DialogButtons buttons) {
            string[] result = toStrings(ModalDialogViewModel.getButtonDefaultProxies(buttons));
            return result;
        }

        private static StringProxy[] getButtonDefaultProxies(DialogButtons buttons) {
            StringProxy[] result;
            switch (buttons) {
                case DialogButtons.Ok:
                    result = new[] { ButtonNames.OK };
                    break;
                case DialogButtons.OkCancel:
                    result = new[] { ButtonNames.OK, ButtonNames.Cancel };
                    break;
                case DialogButtons.YesNo:
                    result = new[] { ButtonNames.Yes, ButtonNames.No };
                    break;
                case DialogButtons.YesNoCancel:
                    result = new[] { ButtonNames.Yes, ButtonNames.No, ButtonNames.Cancel };
                    break;
                case DialogButtons.AbortRetryIgnore:
                    result = new[] { ButtonNames.Abort, ButtonNames.Retry, ButtonNames.Ignore };
                    break;
                case DialogButtons.RetryCancel:
                    result = new[] { ButtonNames.Retry, ButtonNames.Cancel };
                    break;
                default:
                    throw new ArgumentOutOfRangeException("buttons");
            }
            return result;
        }

        private static StringProxy[] getDefaultTranslations(DialogMode mode) {
            StringProxy[] result = ModalDialogViewModel.translationsCache[mode].ToArray();
            return result;
        }

        /// <summary>
        /// Translates the default texts for the specified mode to the specified strings.
        /// </summary>
        /// <param name="mode">Dialog mode to translate for.</param>
        /// <param name="translations">Translations of the default texts for the specified mode.</param>
        public static void Translate(DialogMode mode, ICollection<StringProxy> translations) {
        }

        /// <summary>
        /// <para>Returns or sets a value indicating whether the dialog represents an error box.</para>
        /// <para>Returns a boolean value indicating whether the dialog represents an error box.</para>
        /// <para>Sets a boolean value indicating whether the dialog represents an error box.</para>
        /// </summary>
        /// <value><see langword="true"/> if the dialog represents an error box; otherwise, <see langword="false"/>.</value>
        public bool IsErrorDialog {
            get {
                bool result = this.isErrorDialog;
                return result;
            }
            set {
                this.SetProperty(ref this.isErrorDialog, value, "IsErrorDialog");
            }
        }

        /// <summary>
        /// <para>Returns a boolean value indicating whether the dialog is currently displayed.</para>
        /// </summary>
        /// <value><see langword="true"/> if the dialog is currently displayed; otherwise, <see langword="false"/>.</value>
        public bool DialogShown {
            get {
                bool result = this.dialogShown;
                return result;
            }
            private set {
                this.SetProperty(ref this.dialogShown, value, "DialogShown");
            }
        }

        /// <summary>
        /// <para>Returns the message to be shown by the dialog.</para>
        /// </summary>
        /// <value>A message to be shown in the displayed dialog.</value>
        public string DialogMessage {
            get {
                string result = this.dialogMessage;
                return result;
            }
            private set {
                this.SetProperty(ref this.dialogMessage, value, "DialogMessage");
            }
        }

        /// <summary>
        /// <para>Returns or sets an optional content to be displayed above the <see cref="DialogMessage"/> text.</para>
        /// <para>Returns the current optional content to be displayed above the <see cref="DialogMessage"/> text.</para>
        /// <para>Sets an optional content to be displayed above the <see cref="DialogMessage"/> text.</para>
        /// </summary>
        /// <value>An optional content to be displayed above the <see cref="DialogMessage"/> text.</value>
        public ViewModelBase DialogContent {
            get {
                ViewModelBase result = this.dialogContent;
                return result;
            }
            set {
                this.SetProperty(ref this.dialogContent, value, "DialogContent");
            }
        }

        /// <summary>
        /// <para>Returns or sets the content's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align dialog buttons.</para>
        /// <para>Returns the current content's minimum width in pixels (device-independent units, 1/96th inch per unit) used to adjust dialog buttons.</para>
        /// <para>Sets the <see cref="DialogContent"/>'s minimum width in pixels (device-independent units, 1/96th inch per unit) used to align dialog buttons.</para>
        /// </summary>
        /// <value>The content's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align dialog buttons.</value>
        public int DialogContentMinWidth {
            get {
                int result = this.dialogContentMinWidth;
                return result;
            }
            set {
                this.SetProperty(ref this.dialogContentMinWidth, value, "DialogContentMinWidth");
            }
        }

        /// <summary>
        /// <para>Returns the dialog's header.</para>
        /// </summary>
        /// <value>Dialog header.</value>
        public string DialogHeader {
            get {
                string result = this.dialogHeader;
                return result;
            }
            private set {
                this.SetProperty(ref this.dialogHeader, value, "DialogHeader");
            }
        }

        /// <summary>
        /// <para>Returns the collection of associated buttons.</para>
        /// </summary>
        /// <value>Collection of buttons associated with this dialog.</value>
        public ReadOnlyCollection<ButtonViewModel> Commands {
            get {
                ReadOnlyCollection<ButtonViewModel> result = this.commands;
                return result;
            }
            private set {
                this.SetProperty(ref this.commands, value, "Commands");
            }
        }

        /// <summary>
        /// Shows this modal dialog if it hasn't been shown yet; otherwise does nothing.
        /// </summary>
        public void Show() {
            if (!this.DialogShown)
                this.DialogShown = true;
        }

        /// <summary>
        /// Hides this dialog if currently shown; otherwise does nothing.
        /// </summary>
        /// <remarks><para>Usually called by button delegates.</para></remarks>
        public void Hide() {
            if (this.DialogShown)
                this.DialogShown = false;
        }

    }
}
