/*
 * Gives engine code per-wheel motor powers by passing WheelBalance and SupposedPower to the shared
 * IRobotHardwareOptionsExtensions helper, which fills both out values.
 */
using NKH.MindSqualls;

namespace Raise.Hardware.LegoTribot {
  /// <summary>
  /// Provides helper methods for LEGO Tribot.
  /// </summary>
  static class IRobotEngineOptionsExtensions {
    public static void GetWheelsPower(this IRobotEngineOptions options, out sbyte leftWheelPower, out sbyte rightWheelPower) {
      IRobotHardwareOptionsExtensions.GetWheelsPower(options.WheelBalance, options.SupposedPower, out leftWheelPower, out rightWheelPower);
    }
  }
}
