/*
 * Pure predicate that BaseValidationRule's ErrorText and ErrorEmptyText setters use as their
 * precondition.
 */
using System.Diagnostics.Contracts;
using Raise.Presentation.Properties;

namespace Raise.Presentation.Rules
{
    public static class ValidationRuleRules
    {
        [Pure]
        public static bool ErrorTextIsValid(string text)
        {
            return default(bool);
        }
    }
}
