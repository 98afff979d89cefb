/*
 * Fills a HardwareSelectorViewModel from registry keys, wrapping each key in a
 * HardwareSettingViewModel.
 */
namespace RaiseHardwareTest.ViewModel.Extensions
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;
    using System.Linq;

    using Ralsavel.ObjectModel;

    using Raise.Presentation.ViewModel.Specialized;

    /// <summary>
    /// Класс, содержащий методы расширения для
    /// <see cref="Raise.Presentation.ViewModel.Specialized.HardwareSelectorViewModel"/>.
    /// </summary>
    internal static class HardwareSelectorViewModelExtensions
    {
        public static void AddRegistryKeys(this HardwareSelectorViewModel selector, IEnumerable<RegistryKey> keys)
        {
            Contract.Requires<ArgumentNullException>(selector != null);
            Contract.Requires<ArgumentNullException>(keys != null);

            // Items are appended in the order the keys arrive, with no duplicate check. Ordering
            // is left to the caller, and App calls SortHardwareItems right after this.
            var newItemSelector = (Func<RegistryKey, HardwareSettingViewModel>)((key) => new HardwareSettingViewModel(key));
            var query = keys.Select(newItemSelector);

            foreach (var item in query)
            {
                selector.HardwareItems.Add(item);
            }
        }
    }
}
