using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;




namespace Raise.Language.Rules
{
  /// <summary>
  /// Defines contractional rule methods and properties for the WordType domain
  /// </summary>
  public static class WordTypeRules
  {
    /// <summary>
    /// Determines whether the specified name is valid
    /// </summary>
    /// <returns>
    ///   <c>true</c> if the specified name is valid; otherwise, <c>false</c>.
    /// </returns>
    [Pure]
    public static bool NameIsValid(string name)
    {
      // Null, empty and whitespace-only names are rejected, so "  " is invalid while " a " is
      // valid.
      bool result = !string.IsNullOrWhiteSpace(name);
      return result;
    }
  }
}
