using Raise.Measures;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// The options of RobotEngine class.
  /// </summary>
  public interface IRobotEngineOptions {
    /// <summary>
    /// Gets robot run distance for wheel.
    /// </summary>
    Distance WheelRunDistance { get; }

    /// <summary>
    /// Gets wheel coefficient that correct run of robot.
    /// </summary>
    float WheelBalance { get; }

    /// <summary>
    /// Gets count of degrees of rotation of gear wheel, to turn robot left.
    /// </summary>
    ushort LeftTurnTacho { get; }

    /// <summary>
    /// Gets count of degrees of rotation of gear wheel, to turn robot right.
    /// </summary>
    ushort RightTurnTacho { get; }

    /// <summary>
    /// Gets the supposed power for run of robot.
    /// </summary>
    sbyte SupposedPower { get; }
  }
}
