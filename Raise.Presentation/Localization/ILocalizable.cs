using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.Localization
{
  /// <summary>
  /// Представляет объект, который может менять отображаемую культуру в соответствии со словарями ресурсов.
  /// </summary>
  public interface ILocalizable
  { 
    /// <summary>
    /// Reloads the object's displayed texts for the current culture.
    /// </summary>
    void UpdateLocalization();
  }
}
