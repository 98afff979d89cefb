/*
 * Extension method that feeds a sequence of registry keys into a hardware selector view model;
 * both the selector and the keys must be non-null.
 */
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Presentation.ViewModel.Specialized;

namespace RaiseHardwareTest.ViewModel.Extensions {
	internal static class HardwareSelectorViewModelExtensions {
		public static void AddRegistryKeys(this HardwareSelectorViewModel selector, IEnumerable<RegistryKey> keys) {
			Contract.Requires(selector != null);
			Contract.Requires(keys != null);
		}
	}
}
