/*
 * Specializes a byte setting box for COM ports. After the base constructor runs, the constructor
 * builds a ComPortRule from the base error texts and stores the setter callback. The overridden
 * TextValidationRule then returns that same rule instance.
 */
using System;
using SelreNor.Raise.Presentation.Rules;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public sealed class ComPortSettingBoxViewModel : SettingBoxViewModel<byte>
    {
        private readonly BaseValidationRule<byte> comPortRule;

        public ComPortSettingBoxViewModel(string invalidComPortText, string emptyComPortText, Action<byte> setRealProperty, Func<string> getSettingText = null)
            : base(invalidComPortText, emptyComPortText, getSettingText) 
        {
            comPortRule = new ComPortRule() { ErrorText = ErrorText, ErrorEmptyText = ErrorEmptyText };
            SetRealProperty = setRealProperty;
        }

        protected sealed override BaseValidationRule<byte> TextValidationRule
        {
            get { return comPortRule; }
        }
    }
}
