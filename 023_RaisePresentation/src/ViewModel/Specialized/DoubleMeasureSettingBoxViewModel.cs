using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implement a setting based on <see cref="double">double precision floating-point</see> <see cref="IMeasure{T}">measure</see>.
    /// </summary>
    public sealed class DoubleMeasureSettingBoxViewModel<TRule, TMeasure> : SettingBoxViewModel<double>
        where TRule : MeasureValidationRule<double, TMeasure>, new()
        where TMeasure : IMeasure<double> {

        private readonly TRule validationRule;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="invalidMeasureValueText">Text to show upon invalid <see cref="IMeasure{T}">measure</see> value.</param>
        /// <param name="emptyMeasureValueText">Text to show upon empty <see cref="IMeasure{T}">measure</see> value.</param>
        /// <param name="measure"><see cref="IMeasure{T}">Measure</see> of this setting.</param>
        /// <param name="setRealProperty">Action to call while actual property must be set.</param>
        /// <param name="getSettingText">Function to call while configuration says settings should be fetched.</param>
        /// </overloads>
        public DoubleMeasureSettingBoxViewModel(string invalidMeasureValueText, string emptyMeasureValueText, TMeasure measure, Action<double> setRealProperty, Func<string> getSettingText = null)
            : base(invalidMeasureValueText, emptyMeasureValueText, getSettingText) {
            // The measure is required to be non-null even though TMeasure is only constrained to
            // an interface.
            Contract.Requires<ArgumentNullException>(measure != null);
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(invalidMeasureValueText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(emptyMeasureValueText));
        }

        protected sealed override BaseValidationRule<double> TextValidationRule {
            get {
                BaseValidationRule<double> result = this.validationRule;
                return result;
            }
        }
    }
}
