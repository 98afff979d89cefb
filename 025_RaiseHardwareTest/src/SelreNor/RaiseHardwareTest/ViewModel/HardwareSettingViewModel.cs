#region Using Directives

using System;

using Ralsavel.ObjectModel;

using SelreNor.Raise.Hardware;
using SelreNor.Raise.Presentation.ViewModel.Specialized;
using SelreNor.RaiseHardwareTest.Hardware;

#endregion

namespace SelreNor.RaiseHardwareTest.ViewModel
{
	/// <summary>
	/// Представляет реализацию <see cref="HardwareSettingViewModelBase"/>.
	/// </summary>
	internal sealed class HardwareSettingViewModel : HardwareSettingViewModelBase
	{
		#region Constructors

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="HardwareSettingViewModel"/>.
		/// </summary>
		/// <param name="key">Ключ, необходимый для идентификации добавляемой аппаратуры.</param>
		public HardwareSettingViewModel(RegistryKey key)
			: base(key)
		{ }

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="HardwareSettingViewModel"/>.
		/// </summary>
		/// <param name="getName">Метод, получающий имя аппаратуры, которая является источником данных.</param>
		/// <param name="getDescription">Метод, получающий описание аппаратуры, которая является источником данных.</param>
		private HardwareSettingViewModel(Func<string> getName, Func<string> getDescription)
			: base(getName, getDescription)
		{ }

		#endregion

		#region HardwareSettingViewModelBase Members

		/// <summary>
		/// Вызывает метод, устанавливающий текущую аппаратуру.
		/// </summary>
		/// <param name="registryItem">Элемент, содержащий ключ и создатель аппаратуры.</param>
		protected override void SetAsDefaultHardwareImplementation(RobotHardwareRegistryItem registryItem)
		{
			// Selecting this item makes the factory create this plugin's hardware type on the next
			// connect.
			Singleton<HardwareFabric>.Instance.SetHardwareType(registryItem);
		}

		#endregion

		#region Methods

		/// <summary>
		/// Builds an item without a registry key, showing only the name and description from the
		/// delegates.
		/// </summary>
		public static HardwareSettingViewModel CreateFake(Func<string> getName, Func<string> getDescription)
		{
			return new HardwareSettingViewModel(getName, getDescription);
		}

		#endregion
	}
}
