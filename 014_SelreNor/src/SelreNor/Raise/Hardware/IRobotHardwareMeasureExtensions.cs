namespace SelreNor.Raise.Hardware
{
    using System.Diagnostics.CodeAnalysis;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Provides an extensions for robot hardware for internal measurings
    /// </summary>
    public static class IRobotHardwareMeasureExtensions
    {
        /// <summary>
        /// Measure a run distance for 2 wheels of a robot.
        /// </summary>
        /// <param name="hardware">Contains a measurable robot hardware</param>
        /// <param name="options">Contains a wheel run distance option</param>
        public static void MeasureWheelRunDistance(this IRobotHardware hardware, IRobotHardwareOptions options)
        {
            hardware.Engine.Move(options.WheelRunDistance, MovementDirection.Forward);
        }

        /// <summary>
        /// Measure a time in a seconds of one full robot run.
        /// </summary>
        /// <param name="hardware">Contains a measurable robot hardware</param>
        /// <param name="options">Contains an angle difference in a degrees for 90-degree-turn measuring</param>
        /// <param name="rotationDirection">Rotation direction value</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Horrible combine dependence")]
        public static void MeasureFullTurnTime(this IRobotHardware hardware, IRobotHardwareOptions options, RotationDirection rotationDirection)
        {
            // Two 180-degree turns make one full 360-degree turn. The method does not time the
            // turns; any timing is left to the caller.
            Angle rotateAngle = Angle.DefineInDegree(180d);

            for (var i = 0; i < 2; i++)
            {
                // Each turn takes the shared hardware lock separately, so other calls can run
                // between the two halves.
                hardware.Engine.Rotate(rotateAngle, rotationDirection);
            }
        }
    }
}
