/*
 * Adapts WPF validation rules to typed values. The generic base accepts either a value that is
 * already typed or a string that it parses with the binding culture. It then asks the subclass
 * whether the value is acceptable and reports either an empty-input text or a general error text.
 * The measure-based subclass fixes the value type to double and parses with double.TryParse. It
 * also holds a measure that must be assigned before subclass checks run, which CheckMeasure
 * enforces.
 */
using System;
using System.Globalization;
using System.Windows.Controls;

using SelreNor.Raise.ObjectModel;
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Presentation.Rules
{
    public abstract class BaseValidationRule<T> : ValidationRule
    {
        private const string exceptionMessage = "{0} property should be a non-whitespace string.";

        private string errorText;
        private string errorEmptyText;

        protected abstract bool TryParse(string s, System.Globalization.NumberStyles style, IFormatProvider provider, out T value);

        protected abstract bool IsValid(T value);

        protected BaseValidationRule()
        {
        }

        /// <summary>
        /// Falls back to a built-in text until a value accepted by
        /// ValidationRuleRules.ErrorTextIsValid is set. A rejected value throws and keeps the
        /// previous text.
        /// </summary>
        public string ErrorText
        {
            get { return errorText ?? "Property is invalid."; }
            set
            {
                if( !ValidationRuleRules.ErrorTextIsValid(value))
                    throw new ArgumentException(string.Format(exceptionMessage, "ErrorText"));

                errorText = value;
            }
        }

        public string ErrorEmptyText
        {
            get { return errorEmptyText ?? "Property is empty."; }
            set
            {
                if( !ValidationRuleRules.ErrorTextIsValid(value))
                    throw new ArgumentException(string.Format(exceptionMessage, "ErrorEmptyText"));

                errorEmptyText = value;
            }
        }

        /// <summary>
        /// Typed values skip parsing and go straight to IsValid. A null or whitespace string yields
        /// ErrorEmptyText. A string that fails to parse, or a parsed value that IsValid rejects,
        /// yields ErrorText. A valid result carries no error content.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            T doubleValue;

            if (value is T)
            {
                doubleValue = (T)value;
            }
            else
            {
                string stringValue = (string)value;

                if( string.IsNullOrWhiteSpace(stringValue))
                    return new ValidationResult(false, this.ErrorEmptyText);

                if( !this.TryParseValue(stringValue, cultureInfo, out doubleValue))
                    return new ValidationResult(false, this.ErrorText);
            }

            if( !this.IsValid(doubleValue))
                return new ValidationResult(false, this.ErrorText);

            return new ValidationResult(true, null);
        }

        public bool TryParseValue(string s, CultureInfo cultureInfo, out T value)
        {
            // Parses with NumberStyles.Any, which allows thousands separators, so for doubles
            // "1,000.5" in an en-US culture is accepted as 1000.5.
            return this.TryParse(s, NumberStyles.Any, cultureInfo, out value);
        }

        public bool TryParseValue(string s, out T value)
        {
            return this.TryParseValue(s, CultureInfo.CurrentCulture, out value);
        }
    }

    public abstract class MeasureValidationRule<TValue, TMeasure>: BaseValidationRule<double> where TMeasure : IMeasure<double>
    {
        private TMeasure measure;

        protected MeasureValidationRule()
        {
        }

        /// <summary>
        /// Subclasses call this from their checks. It throws while no measure has been assigned,
        /// and the Measure setter refuses null, so once set the measure stays non-null.
        /// </summary>
        protected void CheckMeasure()
        {
            if( this.Measure == null)
                throw new InvalidOperationException("Measure property value should be set up before IsValid call.");
        }

        public TMeasure Measure
        {
            get { return this.measure; }
            set
            {
                if( value == null)
                    throw new ArgumentNullException("Measure");
                this.measure = value;
            }
        }

        protected sealed override bool TryParse(string s, System.Globalization.NumberStyles style, IFormatProvider provider, out double value)
        {
            return double.TryParse(s, style, provider, out value);
        }
    }
}
