/*
 * Provides view models for a setting edited as text. The base class keeps the two error texts and
 * a label width. The generic class keeps the entered text, validates it with a rule supplied by
 * the subclass, and pushes each parsed, valid value to SetRealProperty. Text is filled from
 * getSettingText at construction and again on every InvalidateValue. Its validation error is
 * exposed through the IDataErrorInfo support of SettingViewModel.
 */
using System;
using System.Collections.Generic;

using SelreNor.Raise.Presentation.Rules;
using SelreNor.Raise.ObjectModel;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public abstract class SettingBoxBaseViewModel : SettingViewModel
    {
        private readonly string errorText;
        private readonly string errorEmptyText;

        protected SettingBoxBaseViewModel(string errorText, string errorEmptyText)
        {
            // Both texts must pass ValidationRuleRules.ErrorTextIsValid. A rejected text raises
            // ArgumentNullException, whatever the reason it was rejected.
            if( !ValidationRuleRules.ErrorTextIsValid(errorText))
                throw new ArgumentNullException("errorText");

            if( !ValidationRuleRules.ErrorTextIsValid(errorEmptyText))
                throw new ArgumentNullException("errorEmptyText");

            this.errorText = errorText;
            this.errorEmptyText = errorEmptyText;
        }

        protected string ErrorText { get { return this.errorText; } }
        protected string ErrorEmptyText { get { return this.errorEmptyText; } }

        private int labelMinWidth;
        public int LabelMinWidth
        {
            get { return this.labelMinWidth; }
            set { this.SetProperty(ref this.labelMinWidth, value); }
        }
    }

    public abstract class SettingBoxViewModel<T> : SettingBoxBaseViewModel
    {
        private const string propText = "Text";

        private readonly Func<string> getSettingText;
        private string text;
        private string measureText;

        protected SettingBoxViewModel(string errorText, string errorEmptyText, Func<string> getSettingText)
            : base(errorText, errorEmptyText)
        {
            this.getSettingText = getSettingText;
            // Runs inside the base constructor, before any derived constructor body.
            // SetRealProperty is still null at that point, so this first assignment stores the
            // text without reading TextValidationRule or writing the real setting.
            this.updateText();
        }

        private void updateText()
        {
            if (this.getSettingText != null)
                this.Text = this.getSettingText();
        }

        protected abstract BaseValidationRule<T> TextValidationRule { get; }
        protected Action<T> SetRealProperty { get; set; }

        /// <summary>
        /// Reloads Text from getSettingText so the box shows the current stored setting. Because
        /// the new text goes through the Text setter, a changed value also clears the validation
        /// cache.
        /// </summary>
        protected override void invalidateValue()
        {
            base.invalidateValue();
            this.updateText();
        }

        /// <summary>
        /// An unchanged value does nothing. Otherwise the cached validation result is dropped, and
        /// the text is parsed and checked with the same rule. Only if both steps succeed is the
        /// value handed to SetRealProperty. The text itself is stored and announced either way, so
        /// invalid input stays visible and reports its error through the indexer.
        /// </summary>
        private void setProperty(string propertyName, string value, ref string state)
        {
            if( !object.Equals(value, state))
            {
                this.ClearValidationCache();

                T value1;
                BaseValidationRule<T> rule = this.TextValidationRule;

                if( this.SetRealProperty != null && rule.TryParseValue(value, out value1) && SettingViewModel.ValidationRuleSucceeded(rule, value1))
                    this.SetRealProperty(value1);

                state = value;
                this.OnPropertyChanged(propertyName);
            }
        }

        public string Text
        {
            get { return this.text; }
            set { this.setProperty(propText, value, ref this.text); }
        }

        public string MeasureText
        {
            get { return this.measureText; }
            set { this.SetProperty(ref this.measureText, value); }
        }

        /// <summary>
        /// Holds one read-only list per closed generic type, naming Text as the only validated
        /// property.
        /// </summary>
        private static readonly IEnumerable<string> validatedProperties = GetValidatedProperties(new string[] {
            SettingBoxViewModel<T>.propText,
        });

        protected override IEnumerable<string> ValidatedProperties
        {
            get { return validatedProperties; }
        }

        protected override string getValidationError(string propertyName)
        {
            switch (propertyName)
            {
                case propText:
                    return SettingViewModel.GetValidationRuleResult(this.TextValidationRule, this.text);

                default:
                    return base.getValidationError(propertyName);
            }
        }
    }
}
