using NKH.MindSqualls.MotorControl;
using NKH.MindSqualls;
using Raise.Hardware.LegoTribot.Properties;
using Ralsavel.ObjectModel;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Provides access to LEGO Tribot hardware.
  /// </summary>
  [RobotHardwareAttribute("LegoTribotBluetooth", "LEGO TriBot", Description = "Provides access to LEGO Tribot hardware via Bluetooth using MindSqualls.NET library.")]
  public sealed class LegoTribotBluetoothHardware : LegoTribotHardwareBase {
    /// <summary>
    /// Created once per type and shared by every call to RegisterType.
    /// </summary>
    private static IHardwareBindingHelper _bindingHelper = new HardwareEarlyBindingHelper<LegoTribotBluetoothHardware>(); 

    /// <summary>
    /// Initializes a new instance of the <see cref="LegoTribotBluetoothHardware"/> class.
    /// </summary>
    public LegoTribotBluetoothHardware() {
    }

    /// <summary>
    /// Gets a value indicating human-readable name of hardware.
    /// </summary>
    /// <value>
    /// Human-readable name of hardware.
    /// </value>
    public override string Name {
      // The text comes from resources, so it is localized, unlike the fixed attribute text.
      get { return Resources.Hardware_Bluetooth_Name; }
    }

    /// <summary>
    /// Gets a value indicating human-readable description of hardware.
    /// </summary>
    /// <value>
    /// Human-readable description of hardware.
    /// </value>
    public override string Description {
      get { return Resources.Hardware_Bluetooth_Description; }
    }

    /// <summary>
    /// Creates the brick.
    /// </summary>
    /// <param name="options">The options.</param>
    /// <returns>
    /// A <see cref="McNxtBrick" /> object that represents the brick.
    /// </returns>
    protected override McNxtBrick CreateBrick(IRobotHardwareOptions options) {
      // Bluetooth connects through the serial COM port taken from the hardware options, so that
      // port must be configured before initialization.
      return new McNxtBrick(NxtCommLinkType.Bluetooth, options.ComPort);
    }

    /// <summary>
    /// Register class to registry.
    /// </summary>
    /// <returns>
    /// Returns registry key to decide necessity of performing other steps.
    /// </returns>
    public static RegistryKey RegisterType() {
      // The caller uses the returned key to decide whether further registration steps are needed.
      return _bindingHelper.RegisterType();
    }
  }
}
