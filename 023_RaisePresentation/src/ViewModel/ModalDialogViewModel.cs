using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Input;
using Raise.ObjectModel;
using Raise.Presentation.Localization;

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
        public ModalDialogViewModel(string message, DialogMode mode, params ICommand[] commands) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, DialogMode mode, params Action[] callbacks) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, IDictionary<string, Action> buttons) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, IDictionary<string, Action> buttons) {
            // The button map must not be null, and its names become the button captions.
            Contract.Requires<ArgumentNullException>(buttons != null);
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, DialogButtons buttons, params ICommand[] commands) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, DialogButtons buttons, params ICommand[] commands) {}

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public ModalDialogViewModel(string message, string header, ICollection<string> buttons, params ICommand[] commands) {}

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
        }

        /// <summary>
        /// The type initializer fills the translation cache once, before any instance or static
        /// member of the class is used.
        /// </summary>
        static ModalDialogViewModel() {
            ModalDialogViewModel.initTranslations();
        }

        private static void initTranslations() {}

        public static string GetDefaultHeader() {
            string result = null;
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
            IDictionary<string, Action> result = null;
            return result;
        }

        /// <summary>
        /// Creates commands using the specified collection of callback delegates.
        /// </summary>
        /// <param name="actions">Callback delegates to assign to command delegates.</param>
        /// <returns>An array of newly created commands.</returns>
        public static ICommand[] CreateCommands(IEnumerable<Action> actions) {
            // The result is never null, even for an empty sequence of actions.
            Contract.Ensures(Contract.Result<ICommand[]>() != null);

            ICommand[] result = null;
            return result;
        }

        /// <summary>
        /// Returns default values for the specified button type based on the current localization text.
        /// </summary>
        /// <param name="buttons">Button type to check for default values.</param>
        /// <returns>The default values for the specified button type.</returns>
        public static string[] GetButtonDefaultStrings(DialogButtons buttons) {
            string[] result = null;
            return result;
        }

        private static StringProxy[] getButtonDefaultProxies(DialogButtons buttons) {
            StringProxy[] result = null;
            return result;
        }

        private static StringProxy[] getDefaultTranslations(DialogMode mode) {
            StringProxy[] result = null;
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
            }
        }

        /// <summary>
        /// Shows this modal dialog if it hasn't been shown yet; otherwise does nothing.
        /// </summary>
        public void Show() {}

        /// <summary>
        /// Hides this dialog if currently shown; otherwise does nothing.
        /// </summary>
        /// <remarks><para>Usually called by button delegates.</para></remarks>
        public void Hide() {}

    }
}
