/*
 * Localizable hardware setting entry: a name, a description, a registry key, and a call that makes
 * it the default hardware.
 */
using System.Diagnostics.Contracts;
using Raise.Hardware;
using Raise.Presentation.Localization;
using Ralsavel.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized
{
  public interface IHardwareSettingViewModel : ILocalizable
  {
    string Name { get; }
    string Description { get; }
    RegistryKey Key { get; }
    void SetAsDefaultHardware();
  }
}
