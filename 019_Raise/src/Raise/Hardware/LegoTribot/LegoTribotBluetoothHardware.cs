/*
 * Describes the Bluetooth variant of the LEGO TriBot hardware, tagged by the RobotHardware
 * attribute with the key "LegoTribotBluetooth" and a display name. It derives from
 * LegoTribotHardwareBase, which seals initialization, connection and disconnection and leaves this
 * class to supply the McNxtBrick through CreateBrick.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Things;
using NKH.MindSqualls;
using NKH.MindSqualls.MotorControl;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides access to LEGO TriBot hardware via Bluetooth using MindSqualls.NET library.
    /// </summary>
    [RobotHardware("LegoTribotBluetooth", "LEGO TriBot",
        Description = "Provides access to LEGO Tribot hardware via Bluetooth using MindSqualls.NET library.")]
    public sealed class LegoTribotBluetoothHardware : LegoTribotHardwareBase
    {
        #region Private fields
        /// <summary>
        /// Static, so a single binding helper is shared by every instance of this type, and the
        /// static constructor runs before its first use.
        /// </summary>
        private static IHardwareBindingHelper _bindingHelper;
        #endregion

        #region Construction
        public LegoTribotBluetoothHardware()
        {
        }

        static LegoTribotBluetoothHardware()
        {
        }
        #endregion

        #region IThing Members
        public override string Name
        {
            get { return default(string); }
        }

        public override string Description
        {
            get { return default(string); }
        }
        #endregion

        #region Hardware handling
        protected override McNxtBrick CreateBrick(IRobotHardwareOptions options)
        {
            return default(McNxtBrick);
        }
        #endregion

        #region Binding helpers
        /// <summary>
        /// Static, so registering the type needs no instance of the hardware class.
        /// </summary>
        public static RegistryKey RegisterType()
        {
            return default(RegistryKey);
        }
        #endregion
    }
}
