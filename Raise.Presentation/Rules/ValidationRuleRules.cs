/*
 * ErrorTextIsValid returns false for a null, empty or whitespace-only string, and true otherwise.
 */
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.Contracts;
using System.Diagnostics.CodeAnalysis;

namespace Raise.Presentation.Rules
{
  public static class ValidationRuleRules
  {
    [Pure]
    public static bool ErrorTextIsValid(string text)
    {
      return !string.IsNullOrWhiteSpace(text);
    }
  }
}
