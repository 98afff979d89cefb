/*
 * Forms the shared base of the USB and Bluetooth TriBot hardware classes. It seals the initialize,
 * connect and disconnect overrides of RobotHardware, so subclasses differ only through the
 * abstract CreateBrick method, and InitializeHardware hands back the engine and sensor components
 * through out parameters.
 */
using System.Diagnostics.Contracts;
using NKH.MindSqualls.MotorControl;
using Raise.Hardware.Rules;
using Raise.Measures;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides the foundation for hardware integration with the LEGO TriBot mobile robot.
    /// </summary>
    [ContractClass(typeof(LegoTribotHardwareBaseContract))]
    public abstract class LegoTribotHardwareBase : RobotHardware
    { 
        #region Private fields
        /// <summary>
        /// Not readonly, unlike the lock object, so it can be assigned after construction.
        /// </summary>
        private McNxtBrick brick;
        private readonly object robotSyncObject;
        #endregion

        #region Hardware handling
        protected sealed override void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor)
        {
            engine = default(IRobotEngine);
            sensor = default(IRobotSensor);
        }

        protected sealed override void ConnectHardware()
        {
        }

        protected sealed override void DisconnectHardware()
        {
        }

        protected abstract McNxtBrick CreateBrick(IRobotHardwareOptions options);
        #endregion
    }
}
