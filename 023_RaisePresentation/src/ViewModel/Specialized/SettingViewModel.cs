using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Windows.Controls;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements base functionality for a single setting.
    /// </summary>
    public abstract partial class SettingViewModel : ViewModelBase, IDataErrorInfo {
        /// <summary>
        /// Names of the properties that IsValid checks, shared by every instance of this class.
        /// </summary>
        private static readonly IEnumerable<string> validatedProperties;

        /// <summary>
        /// The cache holds the last property that was validated, its error and the overall
        /// validity. ClearValidationCache exists so that a stale result is not reported after a
        /// value changes.
        /// </summary>
        private string validationCachedProperty;
        private string validationCachedError;
        private bool? cachedIsValid;

        static SettingViewModel() {}

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// </overloads>
        protected SettingViewModel() {}

        /// <summary>
        /// Overridden by derived classes that must refresh displayed state after the value is
        /// invalidated; an override should call the base first.
        /// </summary>
        protected virtual void invalidateValue() { }

        protected virtual string getValidationError(string propertyName) {
            string result = null;
            return result;
        }

        /// <summary>
        /// Clears the validation cache.
        /// </summary>
        protected void ClearValidationCache() {}

        /// <summary>
        /// Gets validation error description if any error has occured while validating a setting.
        /// </summary>
        /// <param name="propertyName">Name of a property being validated.</param>
        /// <returns><see langword="null"/> if the property gained a valid value; otherwise a number of failed validation descriptions.</returns>
        protected string GetValidationError(string propertyName) {
            string result = null;
            return result;
        }

        /// <summary>
        /// Validates the specified value for a <see cref="ValidationRule"/>.
        /// </summary>
        /// <param name="rule">The validation rule to validate for.</param>
        /// <param name="value">Value to validate.</param>
        /// <returns>An error description if the value didn't satisfied the rule's criterion; otherwise <see langword="null"/>.</returns>
        protected static string GetValidationRuleResult(ValidationRule rule, object value) {
            Contract.Requires<ArgumentNullException>(rule != null);

            // The rule is given a null culture, and an error that is not a string comes back as
            // null.
            string result = rule.Validate(value, null).ErrorContent as string;
            return result;
        }

        /// <summary>
        /// Determines whether a <see cref="ValidationRule"/> criterion has been satisfied for the specified value.
        /// </summary>
        /// <param name="rule">The validation rule to validate for.</param>
        /// <param name="value">Value to validate.</param>
        /// <returns><see langword="true"/> if the value satisfied the rule's criterion; otherwise <see langword="false"/>.</returns>
        protected static bool ValidationRuleSucceeded(ValidationRule rule, object value) {
            Contract.Requires(rule != null);

            // Success is judged by equality with ValidationResult.ValidResult, not by IsValid on a
            // fresh result.
            bool result = ValidationResult.ValidResult.Equals(rule.Validate(value, null));
            return result;
        }

        protected static IEnumerable<string> GetValidatedProperties(IEnumerable<string> properties) {
            // The input must not be null, and the result is never null.
            Contract.Requires<ArgumentNullException>(properties != null);
            Contract.Ensures(Contract.Result<IEnumerable<string>>() != null);

            IEnumerable<string> result = properties;
            return result;
        }

        /// <summary>
        /// <para>Returns a boolean value that specifies whether the setting is valid.</para>
        /// </summary>
        /// <value><see langword="true"/> if the setting is valid; otherwise <see langword="false"/>.</value>
        public bool IsValid {
            get {
                // A cached verdict is used when present; otherwise every validated property must
                // yield no error, and an empty property list counts as valid.
                bool result = this.cachedIsValid.HasValue
                    ? this.cachedIsValid.Value
                    : SettingViewModel.validatedProperties.All(this.isValid);
                return result;
            }
        }

        /// <summary>
        /// <para>Returns or sets a label text (provided by this class instance).</para>
        /// <para>Returns the label text.</para>
        /// <para>Sets the label text.</para>
        /// </summary>
        /// <value>The label text.</value>
        public string LabelText {
            get;
            set;
        }

        /// <summary>
        /// Returns an overridden string to use as a visual representation instead of the default one.
        /// </summary>
        /// <value>The string to show instead of the real <see cref="ViewModelBase.DisplayName"/>of the view model.</value>
        public override string DisplayName {
            get {
                string result = base.DisplayName;
                return result;
            }
            protected set {
            }
        }

        /// <summary>
        /// Gets validation error description if any error has occured inside a <see cref="ValidationRule"/>.
        /// </summary>
        /// <returns>A number of failed validation descriptions.</returns>
        public string GetFirstValidationError() {
            string result = null;
            return result;
        }

        /// <summary>
        /// Invalidates the value caused by an error while setting data.
        /// </summary>
        public void InvalidateValue() {}

        #region Implementation of IDataErrorInfo

        /// <summary>
        /// Get or set a localized error message if changing current object fails.
        /// </summary>
        /// <returns>
        /// The localized message explaining the reason for the error if changing current object fails.
        /// </returns>
        public string Error {
            // This object-level error is always null; errors are reported only per property
            // through the indexer.
            get { return null; }
        }

        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        /// <returns>
        /// Localized error message if request property has a value that causes an error; otherwise, it is <see langword="null"/>
        /// </returns>
        /// <param name="columnName"> Name for a request property from current object </param>
        public string this[string columnName] {
            get {
                string result = this.GetValidationError(columnName);
                return result;
            }
        }

        /// <summary>
        /// A property is valid exactly when its validation error is null.
        /// </summary>
        private bool isValid(string prop) {
            bool result = this.GetValidationError(prop) == null;
            return result;
        }

        #endregion Implementation of IDataErrorInfo

    }
}
