/*
 * Extension methods that convert an options object between the mutable RobotHardwareOptions class
 * and the read-only IRobotHardwareOptions view.
 */
namespace Raise.Hardware.Extensions {
    public static class IRobotHardwareOptionsExtensions {

        public static RobotHardwareOptions AsMutable(this IRobotHardwareOptions options) {
            return null;
        }

        public static IRobotHardwareOptions AsReadOnly(this IRobotHardwareOptions options) {
            return null;
        }

    }

}
