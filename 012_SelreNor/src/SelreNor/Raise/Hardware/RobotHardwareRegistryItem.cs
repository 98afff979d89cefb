using System;

using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Represents the robot hardware registry internal item.
    /// </summary>
    public sealed class RobotHardwareRegistryItem : ObjectRegistryItem
    {
        private readonly Type registerHardwareType;
        private readonly RobotHardwareInfo info;

        /// <summary>
        /// Both the hardware type and the info must be non-null; null for either throws
        /// ArgumentNullException.
        /// </summary>
        internal RobotHardwareRegistryItem(RegistryKey key, Type registerHardwareType,
            RobotHardwareInfo info)
            : base(key)
        {
            if(registerHardwareType == null)
                throw new ArgumentNullException("registerHardwareType");

            if(info == null)
                throw new ArgumentNullException("info");

            this.registerHardwareType = registerHardwareType;
            // A private copy is stored, so setting Description on the caller's info afterwards
            // does not change this registry item.
            this.info = new RobotHardwareInfo(info);
        }

        /// <summary>
        /// Gets the name of the registered robot hardware.
        /// </summary>
        public string Name
        {
            get { return info.Name; }
        }

        /// <summary>
        /// Gets the description of the registered robot hardware.
        /// </summary>
        public string Description
        {
            get { return info.Description; }
        }

        /// <summary>
        /// Creates an instance of the registered robot hardware.
        /// </summary>
        /// <typeparam name="T">Return type of the created object.</typeparam>
        /// <returns>Instance of the registered robot hardware.</returns>
        public T CreateInstance<T>()
        {
            // Requires a public parameterless constructor. Without one, GetConstructor returns
            // null and the Invoke call throws. The cast throws if T does not match the created
            // type.
            return (T) registerHardwareType.GetConstructor(Type.EmptyTypes).Invoke(null);
        }
    }
}
