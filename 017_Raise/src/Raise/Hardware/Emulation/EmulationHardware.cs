using System.Diagnostics.Contracts;
using Raise;
using Raise.Interop;
using Ralsavel.ObjectModel;


namespace Raise.Hardware.Emulation
{
    /// <summary>
    /// Represents the computerized emulation hardware for testing purpose.
    /// </summary>

    [RobotHardware("Emulation",
        "Emulation", Description = "Using computer emulation instead of real robot hardware.")]
    public sealed class EmulationHardware : RobotHardware
    {
        /// <summary>
        /// Static, so every EmulationHardware instance in the process shares this one value.
        /// </summary>
        private static IHardwareBindingHelper _bindingHelper;

        #region Properties
        /// <summary>
        /// Gets the friendly name of this robot hardware provider engine.
        /// </summary>

        public override string Name
        {
            get
            {
                // Returns null, not the "Emulation" name given in the RobotHardware attribute on
                // the class.
                return null;
            }
        }

        /// <summary>
        /// Gets the friendly description of this robot hardware provider engine.
        /// </summary>

        public override string Description
        {
            get
            {
                // Returns null, not the Description text given in the RobotHardware attribute on
                // the class.
                return null;
            }
        }
        #endregion

        #region Implementations
        /// <summary>
        /// Sets the hardware implementations of the engine and sensor to use.
        /// </summary>

        protected override void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject,
            out IRobotEngine engine, out IRobotSensor sensor)
        {
            // A direct cast, so options that are not EmulationHardwareOptions throw
            // InvalidCastException, and null passes through and fails on the next line.
            EmulationHardwareOptions emulationOptions = (EmulationHardwareOptions)options;

            // Engine and sensor get the same hardwareSyncObject, so any locking done through it is
            // shared between them.
            engine = new EmulationEngine(hardwareSyncObject, emulationOptions.WheelRunDistance,
                emulationOptions.WheelRunTime, emulationOptions.LeftTurnTime, emulationOptions.RightTurnTime);
            sensor = new EmulationSensor(hardwareSyncObject, emulationOptions.ObstacleDetectionTime);
        }

        /// <summary>
        /// Initializes/Connects to hardware.
        /// </summary>

        protected override void ConnectHardware()
        {
            
        }

        /// <summary>
        /// Disconnects/Deinitializes the robot hardware.
        /// </summary>

        protected override void DisconnectHardware()
        {
   
        }
        #endregion

        /// <summary>
        /// Registers this hardware implementation to the services facility.
        /// </summary>

        public new static RegistryKey RegisterType()
        {
            // Returns default(RegistryKey), which is null if RegistryKey is a class.
            return default(RegistryKey);
        }
    }
}
