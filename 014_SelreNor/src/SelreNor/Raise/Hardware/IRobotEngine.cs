namespace SelreNor.Raise.Hardware
{
    using System.Diagnostics.Contracts;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Declares an entry point that provides a controlling for moving robot ability.
    /// </summary>
    [ContractClass(typeof(IRobotEngineContract))]
    public interface IRobotEngine
    {
        /// <summary>
        /// Rotates the robot's rotatable subsystems.
        /// </summary>
        /// <param name="rotationAngle">
        /// The difference between current rotation angle and needed rotation angle measuring in a given rotation direction.
        /// </param>
        /// <param name="rotationDirection">Rotation direction value</param>
        /// <exception cref="RobotHardwareException">Thrown when the engine running was interrupted by a failure</exception>
        void Rotate(Angle rotationAngle, RotationDirection rotationDirection);

        /// <summary>
        /// Moves the robot's movable subsystems.
        /// </summary>
        /// <param name="movementDistance">
        /// The difference between current distance and needed distance measuring in a given movement direction.
        /// </param>
        /// <param name="movementDirection">Movement direction value</param>
        /// <exception cref="RobotHardwareException">Thrown when the engine running was interrupted by a failure</exception>
        void Move(Distance movementDistance, MovementDirection movementDirection);

        /// <summary>
        /// Emergency stopping for all moving utilities.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when the engine stopping was interrupted by a failure</exception>
        void Stop();
    }
}
