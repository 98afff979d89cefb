/*
 * Holds the range checks for robot hardware option values, each a pure predicate that only reports
 * whether a value is acceptable.
 */
using System.Diagnostics.Contracts;
using JetBrains.Annotations;
using PureAttribute = System.Diagnostics.Contracts.PureAttribute;
using Raise.Measures;

namespace Raise.Hardware.Rules
{
  [PublicAPI]
  public static class RobotHardwareOptionsRules
  {
    [Pure]
    public static bool PowerIsValid(sbyte power)
    {
      // Accepts 1 to 100 inclusive, so zero and every negative sbyte fail.
      return power > 0 && power <= 100;
    }

    [Pure]
    public static bool BalanceIsValid(float balance)
    {
      // NaN also fails, since any comparison with NaN is false.
      return balance > 0;
    }

    [Pure]
    public static bool TachoIsValid(ushort tacho)
    {
      return tacho > 0;
    }

    [Pure]
    public static bool ComPortIsValid(byte comPort)
    {
      return comPort > 0;
    }

    [Pure]
    public static bool DistanceIsValid(Distance distance)
    {
      // Unknown is the only rejected distance.
      return distance != Distance.Unknown;
    }

    [Pure]
    public static bool TimeIsValid(Time time)
    {
      // A default Time also fails here, because its Value getter treats a zeroed field as Unknown.
      return time != Time.Unknown;
    }
  }
}
