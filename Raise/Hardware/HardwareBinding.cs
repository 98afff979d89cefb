using System;
using System.Diagnostics.Contracts;
using Ralsavel.ObjectModel;
using Raise.Properties;

namespace Raise.Hardware
{

    /// <summary>
    /// Describes primitive binding with <see cref="Hardware"/>.
    /// </summary>
    public interface IHardwareBindingHelper
    {
        RegistryKey RegisterType();
    }

    /// <summary>
    /// An easy way to register type of hardware.
    /// </summary>
    /// <typeparam name="T">A specific hardware system that implements <see cref="RobotHardware"/>.</typeparam>
    public sealed class HardwareEarlyBindingHelper<T> : IHardwareBindingHelper
    {
        // Registered type
        private bool typeIsRegistered;
        /// <summary>
        /// Meaningful only once typeIsRegistered is true. The flag, not this field, marks success.
        /// </summary>
        private RegistryKey typeRegistryKey;

        /// <summary>
        /// Sure-get registration of hardware type <typeparamref name="T"/>.
        /// </summary>
        public RegistryKey RegisterType()
        {
            // Registration is tried on each call until one succeeds. Afterwards the cached key is
            // returned without registering again.
            if (!typeIsRegistered)
            {
                var key = RaiseRegistry.Hardware.TryRegisterType(typeof (T));

                // Null means T could not be registered. The flag stays false, so the next call
                // tries again.
                if (key == null)
                    throw new InvalidOperationException(string.Format(
                        Resources.Exception_EarlyBindingErrorFormat,
                        typeof (T).FullName));

                typeRegistryKey = key.Value;
                typeIsRegistered = true;
            }
            return typeRegistryKey;
        }
    }
}
