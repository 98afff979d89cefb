/*
 * Generic base for WPF validation rules. Validate takes either an already typed value or a string.
 * A string goes through the subclass's TryParse with NumberStyles.Any and the given culture, then
 * through the subclass's IsValid. Failures report one of two messages: one for empty input, one
 * for unparsable or rejected values. Each message falls back to a fixed default until it is set.
 */
using System;
using System.Windows.Controls;
using System.Diagnostics.Contracts;
using System.Globalization;

namespace Raise.Presentation.Rules
{
    public abstract class BaseValidationRule<T> : ValidationRule
    {
        /// <summary>
        /// Formatted with the property name, so the message says which of the two texts was
        /// rejected.
        /// </summary>
        private const string exceptionMessage = "{0} property should be a non-whitespace string.";

        private string errorText;
        private string errorEmptyText;

        protected abstract bool TryParse(string s, NumberStyles style, IFormatProvider provider, out T value);

        protected abstract bool IsValid(T value);

        public string ErrorText
        {
            [Pure]
            get
            {
                // Until a text is assigned, the getter returns a default, so callers get a message
                // even before the rule is configured.
                string result = errorText ?? "Property is invalid.";
                Contract.Ensures(ValidationRuleRules.ErrorTextIsValid(result));
                return result;
            }
            set
            {
                // A rejected value throws and leaves the previous text in place.
                if (!ValidationRuleRules.ErrorTextIsValid(value))
                    throw new ArgumentException(String.Format(exceptionMessage, "ErrorText"));
                errorText = value;
            }
        }

        public string ErrorEmptyText
        {
            [Pure]
            get
            {
                string result = errorEmptyText ?? "Property is empty.";
                Contract.Ensures(ValidationRuleRules.ErrorTextIsValid(result));
                return result;
            }
            set
            {
                if (!ValidationRuleRules.ErrorTextIsValid(value))
                    throw new ArgumentException(String.Format(exceptionMessage, "ErrorEmptyText"));
                errorEmptyText = value;
            }
        }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            T resultValue;
            if (value is T)
                resultValue = (T)value;
            else
            {
                // Input that is neither T nor a string throws InvalidCastException here. A null
                // value becomes a null string and is reported with ErrorEmptyText.
                string valueString = (string)value;
                if (String.IsNullOrWhiteSpace(valueString))
                    return new ValidationResult(false, ErrorEmptyText);

                if (!TryParseValue(valueString, cultureInfo, out resultValue))
                    return new ValidationResult(false, ErrorText);
            }

            // Typed values skip the emptiness and parsing checks and go straight to the subclass's
            // check.
            if (!IsValid(resultValue))
                return new ValidationResult(false, ErrorText);
            
            return new ValidationResult(true, null);
        }

        public bool TryParseValue(string s, CultureInfo cultureInfo, out T value)
        {
            // NumberStyles.Any accepts signs, separators, currency symbols and exponents as the
            // culture defines them, so "1,5" and "1.5" parse differently per culture.
            return TryParse(s, NumberStyles.Any, cultureInfo, out value);
        }

        public bool TryParseValue(string s, out T value)
        {
            // Uses the current thread culture, as SettingBoxViewModel does when it parses typed
            // text.
            return TryParseValue(s, CultureInfo.CurrentCulture, out value);
        }
    }
}
