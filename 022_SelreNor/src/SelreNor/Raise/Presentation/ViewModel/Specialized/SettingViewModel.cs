/*
 * Provides IDataErrorInfo validation for setting view models. Subclasses name their validated
 * properties and compute each property's error. This class caches the most recently requested
 * property's error and the overall validity until ClearValidationCache is called. Validation rules
 * run through GetValidationRuleResult, which turns a WPF ValidationResult into an error string or
 * null. InvalidateValue lets callers ask a subclass to reload its value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public abstract class SettingViewModel : ViewModelBase, IDataErrorInfo
    {
        string validationCachedProperty;
        string validationCachedError;
        bool? cachedIsValid;

        protected SettingViewModel()
        {
        }

        protected virtual void invalidateValue()
        {
        }

        protected virtual IEnumerable<string> ValidatedProperties
        {
            get { return validatedProperties; }
        }

        protected virtual string getValidationError(string propertyName)
        {
            return null; //no error by default
        }

        protected void ClearValidationCache()
        {
            this.cachedIsValid = null;
            this.validationCachedProperty = null;
        }

        /// <summary>
        /// Properties outside ValidatedProperties never report errors. Only one entry is cached, so
        /// asking for A, then B, then A again recomputes A. Subclasses must call
        /// ClearValidationCache whenever a validated value changes, or a stale error comes back for
        /// the cached property.
        /// </summary>
        protected string GetValidationError(string propertyName)
        {
            if( !this.ValidatedProperties.Contains(propertyName))
                return null;

            if( this.validationCachedProperty == propertyName)
                return this.validationCachedError;

            this.validationCachedProperty = propertyName;
            this.validationCachedError = this.getValidationError(propertyName);

            return this.validationCachedError;
        }

        protected static string GetValidationRuleResult(ValidationRule rule, object value)
        {
            if( rule == null)
                throw new ArgumentNullException("rule");

            ValidationResult result = rule.Validate(value, System.Globalization.CultureInfo.CurrentCulture);
            // ErrorContent is cast to string, so rules used here must report their errors as text,
            // as BaseValidationRule does.
            return result.IsValid ? null : (string)result.ErrorContent;
        }

        protected static bool ValidationRuleSucceeded(ValidationRule rule, object value)
        {
            return (SettingViewModel.GetValidationRuleResult(rule, value) == null);
        }

        protected static IEnumerable<string> GetValidatedProperties(IEnumerable<string> properties)
        {
            if( properties == null)
                throw new ArgumentNullException("properties");

            return properties.ToList().AsReadOnly();
        }

        private static readonly IEnumerable<string> validatedProperties = Enumerable.Empty<string>();

        /// <summary>
        /// Computed once over every validated property and kept until ClearValidationCache is
        /// called. With no validated properties it is true. The loop also overwrites the
        /// single-entry error cache as it goes.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (cachedIsValid.HasValue)
                    return cachedIsValid.Value;

                cachedIsValid = (this.ValidatedProperties.All(prop => this.GetValidationError(prop) == null));
                return cachedIsValid.Value;
            }
        }

        public string LabelText { get { return this.DisplayName; } set { this.DisplayName = value; } }

        /// <summary>
        /// Setting a different name also raises a change notification for LabelText, which reads
        /// and writes the same value.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }
            protected set
            {
                if (base.DisplayName != value)
                {
                    base.DisplayName = value;
                    this.OnPropertyChanged("LabelText");
                }
            }
        }

        public string GetFirstValidationError()
        {
            return this.ValidatedProperties
                .Select(prop => this.GetValidationError(prop))
                .FirstOrDefault(error => error != null);
        }

        public void InvalidateValue()
        {
            this.invalidateValue();
        }

        /// <summary>
        /// Errors are reported per property through the indexer only.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return this.GetValidationError(columnName); }
        }
    }
}
