using NKH.MindSqualls.MotorControl;
using NKH.MindSqualls;
using Raise.Hardware.LegoTribot.Properties;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Provides access to LEGO Tribot hardware.
  /// </summary>
  [RobotHardwareAttribute("LegoTribotUSB", "LEGO TriBot (USB)", Description = "Provides access to LEGO Tribot hardware via USB using MindSqualls.NET library.")]
  public sealed class LegoTribotUSBHardware : LegoTribotHardwareBase {
    /// <summary>
    /// Created once per type when the class is first used, and shared by every call to
    /// RegisterType.
    /// </summary>
    private static IHardwareBindingHelper _bindingHelper = new HardwareEarlyBindingHelper<LegoTribotUSBHardware>(); 

    /// <summary>
    /// Initializes a new instance of the <see cref="LegoTribotUSBHardware"/> class.
    /// </summary>
    public LegoTribotUSBHardware() {
    }

    /// <summary>
    /// Gets a value indicating human-readable name of hardware.
    /// </summary>
    /// <value>
    /// Human-readable name of hardware.
    /// </value>
    public override string Name {
      // The text comes from resources, so it is localized, unlike the fixed attribute text.
      get { return Resources.Hardware_USB_Name; }
    }

    /// <summary>
    /// Gets a value indicating human-readable description of hardware.
    /// </summary>
    /// <value>
    /// Human-readable description of hardware.
    /// </value>
    public override string Description {
      get { return Resources.Hardware_USB_Description; }
    }

    /// <summary>
    /// Creates the brick.
    /// </summary>
    /// <param name="options">The options.</param>
    /// <returns>
    /// A <see cref="McNxtBrick" /> object that represents the brick.
    /// </returns>
    protected override McNxtBrick CreateBrick(IRobotHardwareOptions options) {
      // USB does not use the configured COM port, so the options are ignored and 0 is passed.
      return new McNxtBrick(NxtCommLinkType.USB, 0);
    }

    /// <summary>
    /// Register class to registry.
    /// </summary>
    /// <returns>
    /// Returns registry key to decide necessity of performing other steps.
    /// </returns>
    public static Ralsavel.ObjectModel.RegistryKey RegisterType() {
      // The caller uses the returned key to decide whether further registration steps are needed.
      return _bindingHelper.RegisterType();
    }
  }
}
