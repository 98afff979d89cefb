using System.Diagnostics.Contracts;
using Raise.Properties;

namespace Raise.Hardware
{
    /// <summary>
    /// Contains the messages of possible exceptions thrown by robot hardware.
    /// </summary>
    public static class RobotHardwareExceptionMessages
    {
        /// <summary>
        /// Gets the message when an connection failed.
        /// </summary>
        public static string ConnectionFailure
        {
            get
            {
                // Messages come from resources so they can be localized, and each getter promises
                // a non-null string.
                string result = Resources.Exception_ConnectionFailure;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message when an disconnection failed.
        /// </summary>
        public static string DisconnectionFailure
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_DisconnectionFailure;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happended when polling the
        /// engine's position or speed.
        /// </summary>
        public static string EnginePollError
        {
            get
            {
                // Callers can pass this straight into exception constructors without a null check.
                string result = Resources.Exception_EnginePollError;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happended when running an engine.
        /// </summary>
        public static string EngineRunError
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_EngineRunError;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happended when an engine stopped.
        /// </summary>
        public static string EngineStopError
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_EngineStopError;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happened when polling a sensor.
        /// </summary>
        public static string SensorError
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_SensorError;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happended when the robot was already
        /// initialized.
        /// </summary>
        public static string RobotWasInitialized
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_RobotWasInitialized;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happended when the robot wasn't
        /// initialized.
        /// </summary>
        public static string RobotWasNotInitialized
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_RobotWasNotInitialized;
                Contract.Ensures(result != null);
                return result;
            }
        }

        /// <summary>
        /// Gets the message of error that happened when initializing the
        /// robot software.
        /// </summary>
        public static string SoftwareInitializationError
        {
            get
            {
                // This is read again on every access, so the text follows the resource culture in
                // effect at that moment.
                string result = Resources.Exception_SoftwareInitializationError;
                Contract.Ensures(result != null);
                return result;
            }
        }
    }
}
