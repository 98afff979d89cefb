#region Using Directives

using System.Collections.Generic;
using System.Linq;

using Ralsavel.ObjectModel;

using SelreNor.Raise.Presentation.ViewModel.Specialized;

#endregion

namespace SelreNor.RaiseHardwareTest.ViewModel.Extensions
{
	/// <summary>
	/// Предоставляет методы расширения для <see cref="HardwareSelectorViewModel"/>.
	/// </summary>
	internal static class HardwareSelectorViewModelExtensions
	{
		#region Methods

		/// <summary>
		/// Добавляет ключи в качестве элементов в этот селектор аппаратуры.
		/// </summary>
		/// <param name="selector">Селектор аппаратуры с элементами.</param>
		/// <param name="keys">Ключи добавляемой информации о плагинах.</param>
		public static void AddRegistryKeys(this HardwareSelectorViewModel selector, IEnumerable<RegistryKey> keys)
		{
			// Select is lazy; items are created while the loop runs, and the key sequence is
			// enumerated once.
			IEnumerable<HardwareSettingViewModel> items = keys.Select(key => new HardwareSettingViewModel(key));

			foreach(HardwareSettingViewModel item in items)
			{
				// Adds in the given order without skipping duplicates; sorting is left to the
				// caller.
				selector.HardwareItems.Add(item);
			}
		}

		#endregion
	}
}
