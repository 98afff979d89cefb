using System;
using Ralsavel.ObjectModel;
using Raise.Presentation.Localization;

namespace Raise.Presentation.ViewModel.Specialized
{
    /// <summary>
    /// Предоставляет возможность использования настроек аппаратного обеспечения.
    /// </summary>
    /// <seealso cref="ILocalizable" />
    public interface IHardwareSettingViewModel : ILocalizable
    {
        /// <summary>
        /// Возвращает имя аппаратного обеспечения.
        /// </summary>
        /// <value>
        /// Имя аппаратного обеспечения <see cref="String" />. Возможно, пустое значение,
        /// но не равное <see langword="null" />.
        /// </value>
        String Name { get; }

        /// <summary>
        /// Возвращает описание аппаратного обеспечения.
        /// </summary>
        /// <value>
        /// Описание аппаратного обеспечения <see cref="String" />. Возможно, пустое значение,
        /// но не равное <see langword="null" />.
        /// </value>
        String Description { get; }

        /// <summary>
        /// Возвращает ключ аппаратного обеспечения в системном реестре.
        /// </summary>
        /// <value>
        /// Ключ <see cref="RegistryKey" />.
        /// </value>
        RegistryKey Key { get; }

        /// <summary>
        /// Делает аппаратное обеспечение дефолтным для используемого приложения.
        /// </summary>
        void SetAsDefaultHardware();
    }
}
