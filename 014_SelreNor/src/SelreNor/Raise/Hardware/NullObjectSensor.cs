namespace SelreNor.Raise.Hardware
{
    using Ralsavel.ObjectModel;

    using SelreNor.Raise.Measures;

    /// <summary>
    /// Provides an simple <see cref="Singleton{NullObjectSensor}"/> with property <see cref="Singleton{NullObjectSensor}.Instance"/> returning <c>NullObjectSensor</c>  instance.
    /// </summary>
    internal class NullObjectSensor : Singleton<NullObjectSensor>, IRobotSensor
    {
        /// <summary>
        /// Prevents a default instance of the <see cref="NullObjectSensor"/> class from being created.
        /// </summary>
        private NullObjectSensor()
        {
        }

        /// <summary>
        /// Only throws an <see cref="RobotHardwareException"/> with <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/>
        /// and <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/>.
        /// </summary>
        /// <returns>
        /// Never returns a value. In all cases throws an <see cref="RobotHardwareException"/> with <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/>
        /// and <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/>.
        /// </returns>
        /// <exception cref="RobotHardwareException">Always thrown an exception with failure reason <see cref="RobotHardwareFailureReason.GettingValueWithoutInitialization"/> and message <see cref="RobotHardwareExceptionMessages.RobotWasNotInitialized"/></exception>
        public Distance DetectObstacle()
        {
            // Any sensor use before initialization reports the same reason and message as
            // RobotHardware itself.
            throw new RobotHardwareException(RobotHardwareFailureReason.GettingValueWithoutInitialization, RobotHardwareExceptionMessages.RobotWasNotInitialized);
        }
    }
}
