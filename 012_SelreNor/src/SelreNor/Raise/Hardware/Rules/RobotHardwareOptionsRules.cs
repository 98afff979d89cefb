/*
 * Validity checks used by the RobotHardwareOptions constructor and setters; each only answers true
 * or false and leaves throwing to the caller.
 */
using SelreNor.Raise.Measures;

namespace SelreNor.Raise.Hardware.Rules
{
    public static class RobotHardwareOptionsRules
    {
        public static bool PowerIsValid(sbyte power)
        {
            // The power must be 1 to 100: 50 passes, while 0, any negative value and 101 to 127
            // fail.
            return (power > 0) && (power <= 100);
        }

        public static bool BalanceIsValid(float balance)
        {
            return balance > 0;
        }

        public static bool TachoIsValid(ushort tacho)
        {
            return tacho > 0;
        }

        public static bool ComPortIsValid(byte comPort)
        {
            return comPort > 0;
        }

        public static bool DistanceIsValid(Distance distance)
        {
            return distance != Distance.Unknown;
        }

        public static bool TimeIsValid(Time time)
        {
            return time != Time.Unknown;
        }
    }
}
