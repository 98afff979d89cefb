namespace SelreNor.Raise.Hardware
{
    using Ralsavel.ObjectModel;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Provides an simple <see cref="Singleton{NullObjectEngine}"/> with property <see cref="Singleton{NullObjectEngine}.Instance"/> returning <c>NullObjectEngine</c>  instance.
    /// </summary>
    internal class NullObjectEngine : Singleton<NullObjectEngine>, IRobotEngine
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="NullObjectEngine"/> class from being created.
        /// </summary>
        private NullObjectEngine()
        {
        }

        /// <summary>
        /// Only throws an <see cref="RobotHardwareException"/> with <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/>
        /// and <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/>.
        /// </summary>
        /// <exception cref="RobotHardwareException">Always thrown an exception with failure reason <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/> and message <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/></exception>
        public void Rotate(Angle rotationAngle, RotationDirection rotationDirection)
        {
            // Matches the failure that RobotHardware raises for use before Initialize, so callers
            // handle both cases the same way.
            throw new RobotHardwareException(RobotHardwareFailureReason.GettingValueWithoutInitialization, RobotHardwareExceptionMessages.RobotWasNotInitialized);
        }

        /// <summary>
        /// Only throws an <see cref="RobotHardwareException"/> with <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/>
        /// and <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/>.
        /// </summary>
        /// <exception cref="RobotHardwareException">Always thrown an exception with failure reason <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/> and message <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/></exception>
        public void Move(Distance movementDistance, MovementDirection movementDirection)
        {
            // Movement before initialization fails with the same reason and message as rotation.
            throw new RobotHardwareException(RobotHardwareFailureReason.GettingValueWithoutInitialization, RobotHardwareExceptionMessages.RobotWasNotInitialized);
        }

        /// <summary>
        /// Only throws an <see cref="RobotHardwareException"/> with <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/>
        /// and <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/>.
        /// </summary>
        /// <exception cref="RobotHardwareException">Always thrown an exception with failure reason <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/> and message <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/></exception>
        public void Stop()
        {
            // Even an emergency stop throws here, because there is no engine yet to stop.
            throw new RobotHardwareException(RobotHardwareFailureReason.GettingValueWithoutInitialization, RobotHardwareExceptionMessages.RobotWasNotInitialized);
        }
    }
}
