/*
 * View model for a setting box holding a byte COM port value: it passes both error texts to the
 * base and checks input text with a ComPortRule that carries those texts.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{
  public sealed class ComPortSettingBoxViewModel : SettingBoxViewModel<byte>
  {
    readonly BaseValidationRule<byte> comPortRule;
    /// <summary>
    /// Returns the rule built in the constructor, so the base applies the COM port checks.
    /// </summary>
    protected sealed override Rules.BaseValidationRule<byte> TextValidationRule { get { return comPortRule; } }

    public ComPortSettingBoxViewModel(string invalidComPortText, string emptyComPortText, Action<byte> setRealProperty, Func<string> getSettingText = null)
      : base(invalidComPortText, emptyComPortText, getSettingText)
    {
      Contract.Requires(ValidationRuleRules.ErrorTextIsValid(invalidComPortText));
      Contract.Requires(ValidationRuleRules.ErrorTextIsValid(emptyComPortText));

      // Takes ErrorText and ErrorEmptyText as the base exposes them, not the raw arguments.
      comPortRule = new ComPortRule
                      {
                        ErrorText = ErrorText,
                        ErrorEmptyText = ErrorEmptyText
                      };

      SetRealProperty = setRealProperty;
    }
  }
}
