/*
 * Adapts IRobotHardwareOptions to IRobotEngineOptions by forwarding each of the five getters to
 * the wrapped object, so the engine sees only engine settings.
 */
using Raise.Measures;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// The options of RobotEngine class.
  /// </summary>
  internal sealed class ReadOnlyRobotEngineOptions : IRobotEngineOptions {
    /// <summary>
    /// Read on every property access, so no value is cached here.
    /// </summary>
    private readonly IRobotHardwareOptions options;

    /// <summary>
    /// The argument is stored unchecked, so a null only fails at the first property read.
    /// </summary>
    public ReadOnlyRobotEngineOptions(IRobotHardwareOptions options) {
      this.options = options;
    }

    public Distance WheelRunDistance {
      get { return options.WheelRunDistance; }
    }

    public float WheelBalance {
      get { return options.WheelBalance; }
    }

    public ushort LeftTurnTacho {
      get { return options.LeftTurnTacho; }
    }

    public ushort RightTurnTacho {
      get { return options.RightTurnTacho; }
    }

    public sbyte SupposedPower {
      get { return options.SupposedPower; }
    }
  }
}
