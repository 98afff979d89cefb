/*
 * Base for setting view models shown as a labelled input box. It fixes the two error messages at
 * construction and exposes them to subclasses for their validation rules. It also holds a bindable
 * minimum label width.
 */
using System;
using System.Diagnostics.Contracts;
using Raise.Presentation.Rules;

namespace Raise.Presentation.ViewModel.Specialized
{ 
    public abstract class SettingBoxBaseViewModel : SettingViewModel
    {
        private readonly string errorText;
        private readonly string errorEmptyText;

        private int labelMinWidth;

        protected SettingBoxBaseViewModel(string errorText, string errorEmptyText)
        {
            // Any text that fails ErrorTextIsValid throws ArgumentNullException, including
            // non-null whitespace.
            if (!ValidationRuleRules.ErrorTextIsValid(errorText))
                throw new ArgumentNullException("errorText");
            if (!ValidationRuleRules.ErrorTextIsValid(errorEmptyText))
                throw new ArgumentNullException("errorEmptyText");

            // Both fields are readonly and checked above, so the getters' postconditions hold for
            // the object's whole lifetime.
            this.errorText = errorText;
            this.errorEmptyText = errorEmptyText;
        }

        protected string ErrorText
        {
            [Pure]
            get
            {
                string result = errorText;
                Contract.Ensures(ValidationRuleRules.ErrorTextIsValid(result));
                
                return result;
            }
        }

        protected string ErrorEmptyText
        {
            [Pure]
            get
            {
                string result = errorEmptyText;
                Contract.Ensures(ValidationRuleRules.ErrorTextIsValid(result));

                return result;
            }
        }

        public int LabelMinWidth
        {
            get
            {
                return labelMinWidth;
            }
            set
            {
                // Goes through SetProperty with the property name so that bindings are notified.
                SetProperty(ref labelMinWidth, value, "LabelMinWidth");
            }
        }
    }
}
