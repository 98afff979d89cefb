/*
 * Ties a double setting box to a measure-aware validation rule. The constructor builds one TRule
 * from the error texts and the given measure and stores the setter callback, and
 * TextValidationRule then hands the base class that same rule.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
    public sealed class DoubleMeasureSettingBoxViewModel<TRule, TMeasure> : SettingBoxViewModel<double>
        where TRule : MeasureValidationRule<double, TMeasure>, new()
        where TMeasure : ObjectModel.IMeasure<double>
        {
        public DoubleMeasureSettingBoxViewModel(string invalidMeasureValueText, string emptyMeasureValueText, TMeasure measure, Action<double> setRealProperty, Func<string> getSettingText = null)
            : base(invalidMeasureValueText, emptyMeasureValueText, getSettingText)
            {
            Contract.Requires<ArgumentNullException>(measure != null);
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(invalidMeasureValueText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(emptyMeasureValueText));

            // This runs after the base constructor, so ErrorText and ErrorEmptyText already hold
            // the values it set. The rule keeps its own references to them.
            this.validationRule = new TRule { ErrorText = this.ErrorText, ErrorEmptyText = this.ErrorEmptyText, Measure = measure };
            this.SetRealProperty = setRealProperty;
            }

        protected override sealed BaseValidationRule<double> TextValidationRule
            {
            get
                {
                // Every read returns the single rule built in the constructor.
                return this.validationRule;
                }
            }


        /// <summary>
        /// This read-only field is used to validate input values representing measures.
        /// </summary>
        private readonly TRule validationRule;
        }
}
