/*
 * Generic helper over a type T that implements IHardwareBindingHelper, keeps a private
 * registration flag and key, and hands out a RegistryKey from RegisterType.
 */
namespace Raise.Hardware {
    using Ralsavel.ObjectModel;

    public sealed class HardwareEarlyBindingHelper<T> : IHardwareBindingHelper {

        private bool typeIsRegistered;
        private RegistryKey typeRegistryKey;

        public HardwareEarlyBindingHelper() {
            // default ctor
        }

        public RegistryKey RegisterType() {
            return default(RegistryKey);
        }
    }

}
