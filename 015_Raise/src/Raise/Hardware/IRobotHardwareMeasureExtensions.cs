/*
 * Extension methods on IRobotHardware that take options. Each states non-null hardware and
 * non-null options as preconditions. MeasureFullTurnTime also requires a RotationDirection that is
 * a declared enum member. Beyond those statements, the bodies contain no further steps.
 */
namespace Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    public static class IRobotHardwareMeasureExtensions
    {
        public static void MeasureWheelRunDistance(this IRobotHardware hardware, IRobotHardwareOptions options)
        {
            Contract.Requires(hardware != null, null, "hardware != null");
            Contract.Requires(options != null, null, "options != null");
        }

        public static void MeasureFullTurnTime(this IRobotHardware hardware, IRobotHardwareOptions options, RotationDirection rotationDirection)
        {
            Contract.Requires(hardware != null, null, "hardware != null");
            Contract.Requires(options != null, null, "options != null");
            Contract.Requires(Enum.IsDefined(typeof(RotationDirection), rotationDirection), null, "Enum.IsDefined(typeof(RotationDirection), rotationDirection)");
        }
    }
}
