using System;
using Ralsavel.ObjectModel;
using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Hardware
{
    // Класс, обеспечивающий регистрацию типов
    // аппаратных платформ с указанием типа.
    public sealed class HardwareEarlyBindingHelper<T>
        : IHardwareBindingHelper
    {
        // Есть значение, отражающее, был ли зарегистрирован
        // тип платформы, и этот ключ для кэша типов.
        private bool typeIsRegistered = false;
        private RegistryKey typeRegistryKey;

        // Конструктор по умолчанию.
        public HardwareEarlyBindingHelper()
        {
        }

        // Регистрация типа.
        public RegistryKey RegisterType()
        {
            // Registration happens once per helper instance; later calls return the cached key
            // without touching the registry.
            if (!typeIsRegistered) {
                // Попытка регистрации типа.
                var result = RaiseRegistry.Hardware.TryRegisterType(typeof(T));

                // При возникновении ошибки - генерация исключения.
                if (result == null) {
                    // A null result means registration failed, and the flag stays false so the
                    // next call tries again.
                    throw new InvalidOperationException(String.Format(
                        Resources.Exception_EarlyBindingErrorFormat, typeof(T).FullName));
                }

                // В противном случае - установка ключа типа платформы и установка флага.
                this.typeRegistryKey = result.Value;
                typeIsRegistered = true;
            }

            // Возврат внутреннего значения ключа.
            return typeRegistryKey;
        }
    }
}
