/*
 * Generic view model for a setting edited as text. Text holds the raw input. Each change clears
 * the validation cache and parses the string with the subclass's rule. When parsing and validation
 * succeed, the typed value is pushed through SetRealProperty. The initial text and the refresh
 * after invalidation both come from the getSettingText delegate. The error for Text comes from
 * running the same rule on the raw string through SettingViewModel's IDataErrorInfo path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
    public abstract class SettingBoxViewModel<T> : SettingBoxBaseViewModel
    {
        private const string propText = "Text";

        /// <summary>
        /// Static, so one read-only list containing only "Text" is built per closed generic type.
        /// </summary>
        private static readonly IEnumerable<string> validatedProperties
            = GetValidatedProperties(new[] { propText });

        private readonly Func<string> getSettingText;

        private string text;

        private string measureText;

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        protected SettingBoxViewModel(
            string errorText,
            string errorEmptyText,
            Func<string> getSettingText)
            : base(errorText, errorEmptyText)
        {
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(errorText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(errorEmptyText));

            this.getSettingText = getSettingText;

            // Runs inside the base constructor chain. When the delegate returns text that differs
            // from null, setProperty reads TextValidationRule before the derived constructor body
            // has run, so that override must not depend on fields the derived constructor assigns.
            updateText();
        }

        private void updateText()
        {
            // Without a delegate, Text stays null, and validation then reports ErrorEmptyText.
            if (this.getSettingText != null)
                this.Text = this.getSettingText.Invoke();
        }

        protected abstract BaseValidationRule<T> TextValidationRule { get; }

        protected Action<T> SetRealProperty { get; set; }

        protected override void invalidateValue()
        {
            base.invalidateValue();

            // Rereads the stored setting after the base invalidation so the box shows the current
            // value again.
            updateText();
        }

        private void setProperty(string propertyName, string value, ref string state)
        {
            // Assigning the same text does nothing: no cache clear, no parse and no notification.
            if (!Equals(value, state))
            {
                ClearValidationCache();

                BaseValidationRule<T> rule = this.TextValidationRule;

                if (SetRealProperty != null)
                {
                    T convertedValueNoBoxing;
                    // Invalid input is still kept as the visible text but is not pushed. For
                    // example, "abc" fails TryParseValue, so SetRealProperty is skipped, and the
                    // indexer later reports ErrorText for it.
                    if (rule.TryParseValue(value, out convertedValueNoBoxing))
                        if (ValidationRuleSucceeded(rule, convertedValueNoBoxing))
                            SetRealProperty(convertedValueNoBoxing);
                }

                // The state is updated only after the typed value has been pushed, and the
                // notification comes last so bindings then reread the validation error.
                state = value;
                OnPropertyChanged(propertyName);
            }
        }

        public string Text
        {
            get
            {
                return text;
            }
            set
            {
                setProperty(propText, value, ref text);
            }
        }

        public string MeasureText
        {
            get
            {
                return measureText;
            }
            set
            {
                SetProperty(ref measureText, value, "MeasureText");
            }
        }

        protected override IEnumerable<string> ValidatedProperties
        {
            get
            {
                IEnumerable<string> result = validatedProperties;
                Contract.Ensures(Contract.Result<IEnumerable<string>>() != null);
                
                return result;
            }
        }

        protected override string getValidationError(string propertyName)
        {
            switch (propertyName)
            {
                case propText:
                    // Passes the raw string, so the rule takes its string branch: whitespace gives
                    // ErrorEmptyText, and text that is unparsable or out of range gives ErrorText.
                    return GetValidationRuleResult(TextValidationRule, text);
                default:
                    return null;
            }
        }
    }
}
