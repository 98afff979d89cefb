using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.ObjectModel;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized {
    /// <summary>
    /// Implements a single <see cref="SerialPort"/>'s COM port setting.
    /// </summary>
    public sealed class ComPortSettingBoxViewModel : SettingBoxViewModel<byte> {
        private readonly BaseValidationRule<byte> comPortRule;

        /// <overloads>
        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        /// <param name="invalidComPortText">Text to show upon invalid COM port.</param>
        /// <param name="emptyComPortText">Text to show upon empty COM port.</param>
        /// <param name="setRealProperty">Action to call while actual property must be set.</param>
        /// <param name="getSettingText">Function to call while configuration says settings should be fetched.</param>
        /// </overloads>
        public ComPortSettingBoxViewModel(string invalidComPortText, string emptyComPortText, Action<byte> setRealProperty, Func<string> getSettingText = null)
            : base(invalidComPortText, emptyComPortText, getSettingText) {
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(invalidComPortText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(emptyComPortText));
        }

        protected sealed override BaseValidationRule<byte> TextValidationRule {
            get {
                BaseValidationRule<byte> result = this.comPortRule;
                return result;
            }
        }
    }
}
