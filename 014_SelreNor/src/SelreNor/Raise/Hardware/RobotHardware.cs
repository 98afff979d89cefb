namespace SelreNor.Raise.Hardware
{
    using System;
    using System.Diagnostics.Contracts;

    /// <summary>
    /// Provides access to robot hardware with <see cref="Engine"/> management and <see cref="Sensor"/> data receiving.
    /// </summary>
    public abstract class RobotHardware : IRobotHardware
    {
        /// <summary>
        /// One lock guards initialization, connection and disconnection, and the same object is
        /// handed to the engine and sensor so that driver calls queue with these steps.
        /// </summary>
        private readonly object hardwareSyncObject = new object();

        private IRobotEngine engine;
        private IRobotSensor sensor;

        /// <summary>
        /// Initializes a new instance of the <see cref="RobotHardware"/> class.
        /// </summary>
        protected RobotHardware()
        {
        }

        /// <summary>
        /// Gets the robot's hardware name.
        /// </summary>
        public virtual string Name
        {
            get
            {
                // A derived class may return null or a nonempty name, never an empty string.
                Contract.Ensures(Contract.Result<string>() == null
                                || Contract.Result<string>().Length > 0);

                return null;
            }
        }

        /// <summary>
        /// Gets the robot's hardware short description.
        /// </summary>
        public virtual string Description
        {
            get
            {
                // The same rule applies to the description: null or nonempty, never an empty
                // string.
                Contract.Ensures(Contract.Result<string>() == null
                                || Contract.Result<string>().Length > 0);

                return null;
            }
        }

        /// <summary>
        /// Gets the robot's rotation engine.
        /// </summary>
        public IRobotEngine Engine
        {
            // Falls back to the invalid engine, so callers never see null and get a
            // RobotHardwareException when they use it before setup.
            get { return engine ?? RobotInvalidHardware.Engine; }
        }

        /// <summary>
        /// Gets robot's hardware sensor.
        /// </summary>
        public IRobotSensor Sensor
        {
            // Falls back to the invalid sensor for the same reason as Engine.
            get { return sensor ?? RobotInvalidHardware.Sensor; }
        }

        /// <summary>
        /// Initializes the robot's hardware.
        /// </summary>
        /// <param name="options">Contains options for initializing</param>
        /// <exception cref="RobotHardwareException">Thrown when robot's hardware was already initialized</exception>
        /// <exception cref="RobotHardwareException">Thrown when robot's hardware initializing occurred a failure</exception>
        public void Initialize(IRobotHardwareOptions options)
        {
            lock (hardwareSyncObject)
            {
                // Initialization is allowed only once; a second call throws even if the first one
                // connected nothing.
                if (engine != null || sensor != null)
                {
                    throw new RobotHardwareException(
                        RobotHardwareFailureReason.GettingValueWithoutInitialization,
                        RobotHardwareExceptionMessages.RobotWasInitialized);
                }

                IRobotEngine initializedEngine;
                IRobotSensor initializedSensor;

                try
                {
                    // The out values go into locals first, so a failing or partial initialization
                    // leaves the fields null and the object still uninitialized.
                    InitializeHardware(options, hardwareSyncObject, out initializedEngine, out initializedSensor);
                }
                catch (RobotHardwareException)
                {
                    // Hardware exceptions pass through unchanged so that their own failure reason
                    // is kept.
                    throw;
                }
                catch (Exception exception)
                {
                    // Any other exception is wrapped, so callers only have to catch
                    // RobotHardwareException.
                    throw new RobotHardwareException(
                        RobotHardwareFailureReason.AnHardwareFailure,
                        RobotHardwareExceptionMessages.SoftwareInitializationError,
                        exception);
                }

                // A derived class that returns without setting both parts counts as a failed
                // initialization.
                if (initializedEngine == null || initializedSensor == null)
                {
                    throw new RobotHardwareException(
                        RobotHardwareFailureReason.AnHardwareFailure,
                        RobotHardwareExceptionMessages.SoftwareInitializationError);
                }

                // Both fields are set together, under the lock, and only after both values are
                // checked.
                engine = initializedEngine;
                sensor = initializedSensor;
            }
        }

        /// <summary>
        /// Connects to robot's hardware.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when connection to robot's hardware throw a failure</exception>
        public void Connect()
        {
            lock (hardwareSyncObject)
            {
                // Throws RobotWasNotInitialized before Initialize, and wraps any failure from the
                // derived class.
                actionWithInitializedHardware(ConnectHardware, RobotHardwareExceptionMessages.ConnectionFailure);
            }
        }

        /// <summary>
        /// Disconnects from robot's hardware.
        /// </summary>
        /// <exception cref="RobotHardwareException">Thrown when disconnection from robot's hardware throw a failure</exception>
        public void Disconnect()
        {
            lock (hardwareSyncObject)
            {
                actionWithInitializedHardware(DisconnectHardware, RobotHardwareExceptionMessages.DisconnectionFailure);
            }
        }

        /// <summary>
        /// Initializes robot's hardware services as engine and sensor that are specific for concrete hardware with concrete options for initialization.
        /// </summary>
        /// <param name="options">Contains options for concrete hardware initializing</param>
        /// <param name="hardwareSyncObject">Contains something that can be used to sync all driver access with hardware</param>
        /// <param name="engine">Receives initialized hardware engine</param>
        /// <param name="sensor">Receives initialized hardware sensor</param>
        protected abstract void InitializeHardware(IRobotHardwareOptions options, object hardwareSyncObject, out IRobotEngine engine, out IRobotSensor sensor);

        /// <summary>
        /// Connects to robot's hardware.
        /// </summary>
        /// <exception cref="Exception">Can throw an <see cref="Exception"/></exception>
        /// <exception cref="RobotHardwareException">Can throw an <see cref="RobotHardwareException"/></exception>
        protected abstract void ConnectHardware();

        /// <summary>
        /// Disconnects from robot's hardware.
        /// </summary>
        /// <exception cref="Exception">Can throw an <see cref="Exception"/></exception>
        /// <exception cref="RobotHardwareException">Can throw an <see cref="RobotHardwareException"/></exception>
        protected abstract void DisconnectHardware();

        [ContractInvariantMethod]
        private void ObjectInvariant()
        {
            Contract.Invariant(hardwareSyncObject != null);
        }

        /// <summary>
        /// The caller must hold hardwareSyncObject. It rejects use before Initialize and turns
        /// foreign exceptions into RobotHardwareException with the given message.
        /// </summary>
        private void actionWithInitializedHardware(Action action, string failureMessage)
        {
            if (engine == null || sensor == null)
            {
                throw new RobotHardwareException(
                    RobotHardwareFailureReason.GettingValueWithoutInitialization,
                    RobotHardwareExceptionMessages.RobotWasNotInitialized);
            }

            try
            {
                action();
            }
            catch (RobotHardwareException)
            {
                throw;
            }
            catch (Exception exception)
            {
                throw new RobotHardwareException(RobotHardwareFailureReason.AnHardwareFailure, failureMessage, exception);
            }
        }
    }
}
