/*
 * Describes a localizable hardware setting: name, description, registry key, and making it
 * default.
 */
using Ralsavel.ObjectModel;
using SelreNor.Raise.Presentation.Localization;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public interface IHardwareSettingViewModel : ILocalizable
    {
        string Name { get; }

        string Description { get; }

        RegistryKey Key { get; }

        void SetAsDefaultHardware();
    }
}
