/*
 * Hardware setting view model built from name and description callbacks, both required to be
 * non-null and handed to the base class; it overrides how a registry item becomes the default
 * hardware implementation.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.Hardware;
using Raise.Presentation.ViewModel.Specialized;
using RaiseHardwareTest.Hardware;

namespace RaiseHardwareTest.ViewModel {
	internal sealed class HardwareSettingViewModel : HardwareSettingViewModelBase {
		#region Methods

		private HardwareSettingViewModel(System.Func<string> getName, System.Func<string> getDescription)
			: base(getName, getDescription) {
			Contract.Requires(getName != null);
			Contract.Requires(getDescription != null);
		}

		protected override void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem) {}

		#endregion
	}
}
