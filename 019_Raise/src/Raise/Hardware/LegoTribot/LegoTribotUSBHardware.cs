/*
 * Describes the USB variant of the LEGO TriBot hardware, tagged by the RobotHardware attribute
 * with the key "LegoTribotUSB" and the display name "LEGO TriBot (USB)". It shares all
 * initialization and connection logic with the Bluetooth variant through LegoTribotHardwareBase
 * and differs only in how CreateBrick supplies the McNxtBrick.
 */
using Ralsavel.ObjectModel;
using Ralsavel.Things;
using NKH.MindSqualls;
using NKH.MindSqualls.MotorControl;

namespace Raise.Hardware.LegoTribot
{
    /// <summary>
    /// Provides access to LEGO TriBot hardware via USB using MindSqualls.NET library.
    /// </summary>
    [RobotHardware("LegoTribotUSB", "LEGO TriBot (USB)",
        Description = "Provides access to LEGO Tribot hardware via USB using MindSqualls.NET library.")]
    public sealed class LegoTribotUSBHardware : LegoTribotHardwareBase
    {
        #region Private fields
        /// <summary>
        /// Static and kept apart from the Bluetooth class's helper, so each hardware type has one
        /// binding helper shared by its instances.
        /// </summary>
        private static IHardwareBindingHelper _bindingHelper;
        #endregion

        #region Construction
        public LegoTribotUSBHardware()
        {
        }

        static LegoTribotUSBHardware()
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
