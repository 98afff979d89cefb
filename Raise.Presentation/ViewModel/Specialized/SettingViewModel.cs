/*
 * Base for setting view models that report validation through IDataErrorInfo. The indexer, IsValid
 * and GetFirstValidationError all go through GetValidationError. That method checks only names
 * listed in ValidatedProperties and delegates to the overridable getValidationError. A one-entry
 * cache keeps the last property checked and its error, and IsValid caches the overall result.
 * Subclasses call ClearValidationCache whenever a validated value changes so stale results are not
 * returned. LabelText is an alias for DisplayName, kept in step through change notifications.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace Raise.Presentation.ViewModel.Specialized
{
    public abstract class SettingViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// Empty by default, so a subclass that does not override ValidatedProperties is always
        /// valid and has no first error.
        /// </summary>
        private static readonly IEnumerable<string> validatedProperties = Enumerable.Empty<string>();

        private string validationCachedProperty;
        private string validationCachedError;

        private bool? cachedIsValid;

        protected SettingViewModel()
        {
        }

        /// <summary>
        /// Hook for subclasses to reload their value; callers reach it through the public
        /// InvalidateValue.
        /// </summary>
        protected virtual void invalidateValue()
        {
        }

        protected virtual IEnumerable<string> ValidatedProperties
        {
            get
            {
                IEnumerable<string> result = validatedProperties;

                Contract.Ensures(Contract.Result<IEnumerable<string>>() != null);

                return result;
            }
        }

        protected virtual string getValidationError(string propertyName)
        {
            return null;
        }

        // должен очищать кешированное значение cachedIsValid
        protected void ClearValidationCache()
        {
            // Clearing the cached property name is enough to force a new lookup; the stale error
            // is overwritten on the next call.
            cachedIsValid = null;
            validationCachedProperty = null;
        }

        protected string GetValidationError(string propertyName)
        {
            // Names outside the list return null without calling getValidationError and leave the
            // cache untouched.
            if (!ValidatedProperties.Contains(propertyName))
                return null;

            // The cache holds one entry, so repeated lookups of the same name reuse it, while
            // alternating A, B, A recomputes every time.
            if (validationCachedProperty == propertyName)
                return validationCachedError;

            validationCachedProperty = propertyName;
            validationCachedError = getValidationError(propertyName);
            return validationCachedError;
        }

        protected static string GetValidationRuleResult(ValidationRule rule, object value)
        {
            if (rule == null)
                throw new ArgumentNullException("rule");

            ValidationResult result = rule.Validate(value, CultureInfo.CurrentCulture);
            // ErrorContent is cast to string, so a rule whose error content is not a string would
            // throw InvalidCastException here.
            string error = result.IsValid ? null : (string)result.ErrorContent;

            return error;
        }

        protected static bool ValidationRuleSucceeded(ValidationRule rule, object value)
        {
            Contract.Requires(rule != null);

            bool result = GetValidationRuleResult(rule, value) == null;

            return result;
        }

        protected static IEnumerable<string> GetValidatedProperties(IEnumerable<string> properties)
        {
            if (properties == null)
                throw new ArgumentNullException("properties");

            // Copied into a read-only list, so later changes to the source sequence do not affect
            // the validated set.
            IEnumerable<string> result = properties.ToList().AsReadOnly();

            return result;
        }

        public bool IsValid
        {
            get
            {
                if (cachedIsValid.HasValue)
                    return cachedIsValid.Value;

                // All stops at the first property with an error. The result then stays cached
                // until ClearValidationCache runs, even if the cached error would change.
                cachedIsValid = ValidatedProperties
                    .All(prop => GetValidationError(prop) == null);

                return cachedIsValid.Value;
            }
        }

        public string LabelText
        {
            get
            {
                return DisplayName;
            }
            set
            {
                DisplayName = value;
            }
        }

        public override string DisplayName
        {
            get
            {
                return base.DisplayName;
            }
            protected set
            {
                // LabelText is notified only on a real change; the notification for DisplayName
                // itself is left to the base setter.
                if (base.DisplayName != value)
                {
                    base.DisplayName = value;
                    OnPropertyChanged("LabelText");
                }
            }
        }

        public string GetFirstValidationError()
        {
            // Select is lazy, so FirstOrDefault stops evaluating properties at the first non-null
            // error.
            return ValidatedProperties
                .Select(prop => GetValidationError(prop))
                .FirstOrDefault(error => error != null);
        }

        public void InvalidateValue()
        {
            invalidateValue();
        }
        #region IDataErrorInfo

        /// <summary>
        /// No object-level error is reported; errors surface only per property through the indexer.
        /// </summary>
        public string Error { get { return null; } }

        // получение ошибки проверки
        public string this[string columnName]
        {
            get
            {
                // индексатор вызывает /GetValidationError(String)/
                return GetValidationError(columnName);
            }
        }

        #endregion
    }
}
