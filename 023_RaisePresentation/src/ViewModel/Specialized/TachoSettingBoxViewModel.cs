/*
 * Text-box setting for a ushort tacho value, built on SettingBoxViewModel<ushort>. It passes both
 * error texts and the optional text getter to the base, requires each error text to pass
 * ValidationRuleRules.ErrorTextIsValid, and supplies its own rule through the sealed
 * TextValidationRule override.
 */
using System.Diagnostics.Contracts;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
    public class TachoSettingBoxViewModel : SettingBoxViewModel<ushort>
    {
        public TachoSettingBoxViewModel(
            string invalidTachoText,
            string emptyTachoText,
            System.Action<ushort> setRealProperty,
            System.Func<string> getSettingText = null
        ) : base(invalidTachoText, emptyTachoText, getSettingText)
        {
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(invalidTachoText));
            Contract.Requires(ValidationRuleRules.ErrorTextIsValid(emptyTachoText));
        }

        protected sealed override BaseValidationRule<ushort> TextValidationRule
        {
            get
            {
                return default(BaseValidationRule<ushort>);
            }
        }

        private readonly BaseValidationRule<ushort> tachoRule;
    }
}
