using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements base functionality for <see cref="TextBox"/> based setting.
    /// </summary>
    public abstract class SettingBoxBaseViewModel : SettingViewModel {
        private readonly string errorText;
        private readonly string errorEmptyText;
        private int labelMinWidth;

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="errorText">Error text to show when value is invalid.</param>
        /// <param name="errorEmptyText">Error text to show when empty value occurs and it is unexpected.</param>
        protected SettingBoxBaseViewModel(string errorText, string errorEmptyText) {
            // Both texts must pass ErrorTextIsValid, and a failure is reported as
            // ArgumentNullException.
            Contract.Requires<ArgumentNullException>(ValidationRuleRules.ErrorTextIsValid(errorText));
            Contract.Requires<ArgumentNullException>(ValidationRuleRules.ErrorTextIsValid(errorEmptyText));
        }

        /// <summary>
        /// <para>Returns or sets the label's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// <para>Returns the current label's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// <para>Sets the label's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</para>
        /// </summary>
        /// <value>The label's minimum width in pixels (device-independent units, 1/96th inch per unit) used to align all theirs boxes.</value>
        public int LabelMinWidth {
            get {
                int result = this.labelMinWidth;
                return result;
            }
            set {
            }
        }
    }

    /// <summary>
    /// Implements basic common functionality for generic <see cref="TextBox"/> based setting.
    /// </summary>
    public abstract class SettingBoxViewModel<T> : SettingBoxBaseViewModel {
        private const string propText = "Text";

        /// <summary>
        /// Gives the setting text again after the GUI language changes; the derived constructors
        /// allow null for it.
        /// </summary>
        private readonly Func<string> getSettingText;

        private string text;
        private string measureText;

        private static readonly IEnumerable<string> validatedProperties;

        static SettingBoxViewModel() {}

        /// <summary>
        /// <para>Returns concrete <see cref="Rules.ValidationRule"/> for specified case.</para>
        /// </summary>
        protected abstract BaseValidationRule<T> TextValidationRule { get; }

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="errorText">Error text to show when value is invalid.</param>
        /// <param name="errorEmptyText">Error text to show when empty value occurs and it is unexpected.</param>
        /// <param name="getSettingText">Function used for setting real value when language of application's GUI has been changed.</param>
        /// </overloads>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected SettingBoxViewModel(string errorText, string errorEmptyText, Func<string> getSettingText)
            : base(errorText, errorEmptyText) {
            // These repeat the base constructor's preconditions, so they are checked for this
            // constructor as well.
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(errorText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(errorEmptyText));
        }

        private void updateText() {}

        /// <summary>
        /// <para>Returns or sets an action delegate for setting a real property while validating binded <see cref="Text"/> property.</para>
        /// <para>Returns an action delegate for setting a real property while validating binded <see cref="Text"/> property.</para>
        /// <para>Sets an action delegate for setting a real property while validating binded <see cref="Text"/> property.</para>
        /// </summary>
        /// <value>An action delegate for setting a real property while validating binded <see cref="Text"/> property.</value>
        protected Action<T> SetRealProperty {
            get;
            set;
        }

        /// <summary>
        /// The base step runs first, then the displayed text is rebuilt from the current setting.
        /// </summary>
        protected override void invalidateValue() {
            base.invalidateValue();

            this.updateText();
        }

        private void setProperty(string propertyName, string value, ref string state) {}

        /// <summary>
        /// <para>Returns or sets an entry loaded from <see cref="TextBox"/>.</para>
        /// <para>Returns the currently loaded from <see cref="TextBox"/> entry.</para>
        /// <para>Sets an entry loaded from <see cref="TextBox"/>.</para>
        /// </summary>
        /// <value>An entry loaded from <see cref="TextBox"/>.</value>
        public string Text {
            get {
                string result = this.text;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// <para>Returns or sets a text for measuring a <see cref="TextBox"/>.</para>
        /// <para>Returns the current text for measuring a <see cref="TextBox"/>.</para>
        /// <para>Sets the text for measuring a <see cref="TextBox"/>.</para>
        /// </summary>
        /// <value>A text for measuring a <see cref="TextBox"/>.</value>
        public string MeasureText {
            get {
                string result = this.measureText;
                return result;
            }
            set {
            }
        }

        /// <summary>
        /// Replaces the base property list with this class's own static list, so validation covers
        /// the members of that list.
        /// </summary>
        protected override IEnumerable<string> ValidatedProperties {
            get {
                IEnumerable<string> result = SettingBoxViewModel<T>.validatedProperties;
                return result;
            }
        }

        protected override string getValidationError(string propertyName) {
            string result = null;
            return result;
        }


    }
}
