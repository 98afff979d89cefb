using SelreNor.Raise.Properties;

namespace SelreNor.Raise.Hardware
{
    /// <summary>
    /// Includes messages that <see cref="RobotHardwareException"/> objects can have to clarity what happened in suitable languages.
    /// </summary>
    public static class RobotHardwareExceptionMessages
    {
        // Properties.

        /// <summary>
        /// Gets the message that is associated with a case when the robot's connection is failed, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's connection is failed, according to the current culture.</returns>
        public static string ConnectionFailure
        {
            get
            {
                // Messages come from the localized resources and are looked up at each read, so
                // they follow the current UI culture.
                return Resources.Exception_ConnectionFailure;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when the robot's disconnection is failed, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's disconnection is failed, according to the current culture.</returns>
        public static string DisconnectionFailure
        {
            get
            {
                return Resources.Exception_DisconnectionFailure;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when the robot's engine cannot receive the result of poll because some I/O error occurs, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's engine cannot receive the result of poll because some I/O error occurs, according to the current culture.</returns>
        public static string EnginePollError
        {
            get
            {
                return Resources.Exception_EnginePollError;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when the robot's engine is not able to run, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's engine is not able to run, according to the current culture.</returns>
        public static string EngineRunError
        {
            get
            {
                return Resources.Exception_EngineRunError;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when the robot's engine is not able to stop, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's engine is not able to stop, according to the current culture.</returns>
        public static string EngineStopError
        {
            get
            {
                return Resources.Exception_EngineStopError;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when the robot's sensor is not able to get the result of status, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when the robot's sensor is not able to get the result of status, according to the current culture.</returns>
        public static string SensorError
        {
            get
            {
                return Resources.Exception_SensorError;
            }
        }


        /// <summary>
        /// Gets the message that is associated with a case when software of the robot's hardware has already been initialized, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when software of the robot's hardware has already been initialized, according to the current culture.</returns>
        public static string RobotWasInitialized
        {
            get
            {
                return Resources.Exception_RobotWasInitialized;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when software of the robot's hardware has not been initialized yet, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when software of the robot's hardware has not been initialized yet, according to the current culture.</returns>
        public static string RobotWasNotInitialized
        {
            get
            {
                return Resources.Exception_RobotWasNotInitialized;
            }
        }

        /// <summary>
        /// Gets the message that is associated with a case when software of the robot's hardware cannot be initialized, according to the current culture.
        /// </summary>
        /// <returns>The message that is associated with a case when software of the robot's hardware cannot be initialized, according to the current culture.</returns>
        public static string SoftwareInitializationError
        {
            get
            {
                return Resources.Exception_SoftwareInitializationError;
            }
        }
    }
}
