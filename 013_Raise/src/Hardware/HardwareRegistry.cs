/*
 * Registry of RobotHardwareRegistryItem entries built on ObjectRegistry, with a pure
 * key-uniqueness query and an attempt to register a Type.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using Ralsavel.ObjectModel;

    public sealed class HardwareRegistry : ObjectRegistry<RobotHardwareRegistryItem> {

        [Pure]
        public RegistryKey GetUniqueKey(RegistryKey key) {
            return default(RegistryKey);
        }
    
        /// <summary>
        /// The result is a nullable RegistryKey, so callers must handle a null result. A null type
        /// fails the precondition with ArgumentNullException.
        /// </summary>
        public RegistryKey? TryRegisterType(Type type) {
            Contract.Requires<ArgumentNullException>(type != null, "type != null");
            return null;
        }
    }

}
