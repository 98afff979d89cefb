/*
 * Registry entry that pairs a registry key with the hardware Type it registers and a
 * RobotHardwareInfo record, and exposes Name and Description as read-only properties.
 */
namespace Raise.Hardware {
    using System;
    using System.Diagnostics.Contracts;
    using Ralsavel.ObjectModel;

    public sealed class RobotHardwareRegistryItem : ObjectRegistryItem {
        private readonly Type registerHardwareType;
        private readonly RobotHardwareInfo info;

        /// <summary>
        /// Internal, so only this assembly creates entries. The key goes to the ObjectRegistryItem
        /// base, and a null type or info fails with ArgumentNullException.
        /// </summary>
        internal RobotHardwareRegistryItem(RegistryKey key, Type registerHardwareType, RobotHardwareInfo info) : base(key) {
            Contract.Requires<ArgumentNullException>(registerHardwareType != null, "registerHardwareType != null");
            Contract.Requires<ArgumentNullException>(info != null, "info != null");
        }

        public string Name { get { 
            return null;
        } }

        public string Description { 
        
        get { 
            return null;
        } 
        
        }
    }

}
