namespace SelreNor.Raise.Hardware
{
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Declares an interface that provides access to robot hardware with <see cref="Engine"/> management and <see cref="Sensor"/> data receiving.
    /// </summary>
    [ContractClass(typeof(IRobotHardwareContract))]
    public interface IRobotHardware
    {
        /// <summary>
        /// Gets the robot's hardware name.
        /// </summary>
        string Name
        {
            // Implementations return either null or a nonempty string.
            get;
        }

        /// <summary>
        /// Gets the robot's hardware short description.
        /// </summary>
        string Description
        {
            get;
        }

        /// <summary>
        /// Gets the robot's rotation engine.
        /// </summary>
        IRobotEngine Engine
        {
            get;
        }

        /// <summary>
        /// Gets robot's hardware sensor.
        /// </summary>
        IRobotSensor Sensor
        {
            get;
        }

        /// <summary>
        /// Initializes the robot's hardware.
        /// </summary>
        /// <param name="options">Contains options for initializing</param>
        /// <exception cref="RobotHardwareException">Thrown when robot's hardware was already initialized</exception>
        /// <exception cref="RobotHardwareException">Thrown when robot's hardware initializing occurred a failure</exception>
        void Initialize(IRobotHardwareOptions options);

        /// <summary>
        /// Connects to robot's hardware.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when connection to robot's hardware throw a failure</exception>
        void Connect();

        /// <summary>
        /// Disconnects from robot's hardware.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when disconnection from robot's hardware throw a failure</exception>
        void Disconnect();
    }
}
