using Ralsavel.ObjectModel;
using SelreNor.Raise.ExceptionHandling;
using SelreNor.Raise.Hardware;
using System;

namespace SelreNor.RaiseHardwareTest.Hardware
{
    /// <summary>
    /// Provides an interface to create RAISE-hardware objects using plug-ins.
    /// </summary>
    public class HardwareFabric : Singleton<HardwareFabric>
    {
        /// <summary>
        /// Defines <see cref="HardwareFabric"/> to use hardware defined by <see cref="RobotHardwareRegistryItem"/>.
        /// </summary>
        /// <param name="registryItem">Registry item of hardware type to use.</param>
        public void SetHardwareType(RobotHardwareRegistryItem registryItem)
        {
            // The most recent call wins; a later call replaces the hardware type for all
            // subsequent CreateHardware calls.
            if (registryItem == null)
                throw new ArgumentNullException("registryItem");
            this.registryItem = registryItem;
        }

        /// <summary>
        /// Creates an instance of RAISE-hardware object of type defined 
        /// by <see cref="HardwareFabric.SetHardwareType"/> method.
        /// </summary>
        /// <returns>RAISE-hardware object.</returns>
        public IRobotHardware CreateHardware()
        {
            // SetHardwareType must be called first; until then, creating hardware always fails.
            if (this.registryItem == null)
                throw new InvalidOperationException("HardwareFabric was not initialized!");
            // Each call asks the registry item for a new instance; it does not return a cached
            // one.
            return registryItem.CreateInstance<IRobotHardware>();
        }

        #region Private constructors

        /// <summary>
        /// The private constructor leaves creation to the Singleton base, so all callers share one
        /// registry item.
        /// </summary>
        private HardwareFabric() { }

        #endregion

        #region Private fields

        private RobotHardwareRegistryItem registryItem;

        #endregion
    }
}
