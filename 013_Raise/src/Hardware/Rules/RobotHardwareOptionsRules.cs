/*
 * Validity predicates, one per kind of hardware setting, that RobotHardwareOptions uses as
 * preconditions in its full constructor and setters. Each is marked [Pure] so Code Contracts
 * allows it inside contract conditions. The same predicate serves every setting of its type, for
 * example TimeIsValid for all four time values.
 */
namespace Raise.Hardware.Rules {
    using System.Diagnostics.Contracts;
    using Raise.Measures;

    public static class RobotHardwareOptionsRules {

        [Pure]
        public static bool PowerIsValid(sbyte power) {
            return false;
        }

        [Pure]
        public static bool BalanceIsValid(float balance) {
            return false;
        }

        [Pure]
        public static bool TachoIsValid(ushort tacho) {
            return false;
        }

        [Pure]
        public static bool ComPortIsValid(byte comPort) {
            return false;
        }

        [Pure]
        public static bool DistanceIsValid(Distance distance) {
            return false;
        }

        [Pure]
        public static bool TimeIsValid(Time time) {
            return false;
        }
    }

}
