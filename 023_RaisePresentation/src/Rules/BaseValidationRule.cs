/*
 * Generic WPF ValidationRule for text input. Subclasses supply TryParse, which turns a string into
 * T using number styles and a format provider, and IsValid, which judges the parsed value.
 * ErrorText and ErrorEmptyText are write-only and accept only text that passes
 * ValidationRuleRules.ErrorTextIsValid. TryParseValue exposes the parsing with or without an
 * explicit culture.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Windows.Controls;

namespace Raise.Presentation.Rules
{
    public abstract class BaseValidationRule<T> : ValidationRule
    {
        #region Constants

        /// <summary>
        /// Composite format with one placeholder for a property name; formatting it with
        /// "ErrorText" gives "ErrorText property should be a non-whitespace string."
        /// </summary>
        private const string exceptionMessage = "{0} property should be a non-whitespace string.";

        #endregion //Constants

        #region Fields

        private string errorText;
        private string errorEmptyText;

        #endregion //Fields

        #region Proteced Methods

        protected abstract bool TryParse(string s, NumberStyles style, IFormatProvider provider, out T value);
        protected abstract bool IsValid(T value);

        #endregion //Proteced Methods

        #region Properties

        public string ErrorText
        {
            set
            {
                // Text that fails ErrorTextIsValid throws ArgumentException at setter entry;
                // ErrorEmptyText follows the same rule.
                Contract.Requires<ArgumentException>(ValidationRuleRules.ErrorTextIsValid(value));
            }
        }

        public string ErrorEmptyText
        {
            set
            {
                Contract.Requires<ArgumentException>(ValidationRuleRules.ErrorTextIsValid(value));
            }
        }

        #endregion //Properties

        #region ValidationRule

        /// <summary>
        /// WPF's binding engine calls this with the raw input and the binding's culture.
        /// </summary>
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            return default(ValidationResult);
        }

        #endregion //ValidationRule

        #region Public Methods

        public bool TryParseValue(string s, CultureInfo cultureInfo, out T value)
        {
            // An out parameter must be assigned on every path, so value is set even when parsing
            // fails.
            value = default(T);
            return default(bool);
        }

        public bool TryParseValue(string s, out T value)
        {
            value = default(T);
            return default(bool);
        }

        #endregion //Public Methods
    }
}
