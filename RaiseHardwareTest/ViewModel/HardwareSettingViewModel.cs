/*
 * A hardware choice for this application, built either from a registry key or, as a fake entry,
 * from name and description delegates. Choosing it as the default hands its registry item to the
 * HardwareFabric singleton.
 */
namespace RaiseHardwareTest.ViewModel
{
    using System;
    using System.Windows;
    using System.Diagnostics.Contracts;

    using Hardware;

    using Ralsavel.ObjectModel;

    using Raise.Presentation.ViewModel.Specialized;

    using Raise.Hardware;

    /// <summary>
    /// Модель представления выбора типа оборудования.
    /// </summary>
    internal sealed class HardwareSettingViewModel : HardwareSettingViewModelBase
    {
        public HardwareSettingViewModel(RegistryKey key)
            : base(key)
        {
        }

        private HardwareSettingViewModel(Func<string> getName, Func<string> getDescription)
            : base(getName, getDescription)
        {
            Contract.Requires<ArgumentNullException>(getName != null);
            Contract.Requires<ArgumentNullException>(getDescription != null);
        }

        /// <summary>
        /// Sets the type the HardwareFabric singleton will produce.
        /// DisconnectedState.ConnectHardware later calls CreateHardware on the same singleton, so
        /// this choice decides which hardware gets built.
        /// </summary>
        protected override void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem)
        {
            Contract.Assume(registryItem != null);
            Singleton<HardwareFabric>.Instance.SetHardwareType(registryItem);
        }

        /// <summary>
        /// Hides the base CreateFake with new, so callers receive this subclass. The private
        /// delegate constructor can only be reached through here.
        /// </summary>
        public static new HardwareSettingViewModel CreateFake(
            Func<string> getName, Func<string> getDescription)
        {
            Contract.Requires<ArgumentNullException>(getName != null);
            Contract.Requires<ArgumentNullException>(getDescription != null);
            Contract.Ensures(Contract.Result<HardwareSettingViewModel>() != null);

            var result = new HardwareSettingViewModel(getName, getDescription);
            return result;
        }
    }
}
